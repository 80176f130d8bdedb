/*
 * Sends a group ID and receives the groups directly beneath it as a List of IGroupInfo. The group
 * ID starts as an empty string. The list is null until assigned, so a reader sees null when no
 * reply was stored.
 */
namespace Caltetix.Dpm.Command
{
    using Caltetix.Dpm.Model;
    using System.Collections.Generic;

    /// <summary>
    /// コンピュータグループ階層取得。
    /// </summary>
    public class GetDirectGrpOfCMPGrpCommand : WinlinuxCommand
    {
        /// <summary>
        /// グループID
        /// </summary> 
        private string sendGroupId = string.Empty;

        /// <summary>
        /// グループ情報配列
        /// </summary>
        private List<IGroupInfo> recDirectGroupList;

        /// <summary>
        /// このコマンドが保持する機能名を取得します
        /// </summary>
        public GetDirectGrpOfCMPGrpCommand() 
        {
            SendRequestID = 63;
            IsOldApi = false;
            SendRequestType = WinlinuxCommand.APIREQ_GetDirectGrpOfCMPGrp;
        }
        
        /// <summary>
        /// 送信パラメータのグループIDを取得・設定します
        /// </summary>
        public string SendGroupId
        {
            get { return this.sendGroupId; }
            set { this.sendGroupId = value; }
        }
        
        /// <summary>
        /// 受信パラメータのディレクトリグループ配列情報を取得・設定します
        /// </summary>
        public List<IGroupInfo> RecDirectGroupList
        {
            // Typed as the concrete List rather than IList, so any value assigned must be a
            // List<IGroupInfo>.
            get { return this.recDirectGroupList; }
            set { this.recDirectGroupList = value; }
        }
    }
}
