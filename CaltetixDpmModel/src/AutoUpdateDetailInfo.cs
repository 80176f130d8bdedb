/*
 * Links one detail entry of automatic update information, identified by DetailIndex, to a
 * machine's MAC address. The constructor starts both strings empty and the index at 0, so a new
 * entry reads as index 0 with blank text until it is filled. Nothing here checks that the index is
 * unique or non-negative.
 */
using System;
namespace Caltetix.Dpm.Model
{
    /// <summary>
    /// 自動更新対象情報
    /// </summary>
    public class AutoUpdateDetailInfo
    {
        private int detailIndex;
        private String detailInfo;
        private String macAddress;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public AutoUpdateDetailInfo()
        {
            macAddress = "";
            detailIndex = 0;
            detailInfo = "";
        }


        /// <summary>
        /// 詳細情報インデックス
        /// </summary>
        public int DetailIndex
        {
            get { return detailIndex; }
            set { detailIndex = value; }
        }

        /// <summary>
        /// 詳細情報
        /// </summary>
        public String DetailInfo
        {
            get { return detailInfo; }
            set { detailInfo = value; }
        }

        /// <summary>
        /// MACアドレス
        /// </summary>
        public String MacAddress
        {
            get { return macAddress; }
            set { macAddress = value; }
        }

    }
}
