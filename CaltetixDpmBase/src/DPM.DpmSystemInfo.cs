/*
 * Reads the machine UUID from WMI and returns it in lower case, or the Guid.Empty string when the
 * query throws.
 */
using System;
using System.Management;   // WMIを使用するのにこの名前空間が必要

namespace Caltetix.Dpm
{
	/// <summary>
	/// Summary description for DpmSystemInfo.
	/// </summary>
	public class DpmSystemInfo
	{
		public DpmSystemInfo()
		{
		}

		/// <summary>
		/// マシンのUUIDをWMIから呼び出す
		/// </summary>
		/// <returns>UUID</returns>
        /// <remarks>
        /// OSから取れない場合のみ、プロセス開始時に設定したUUIDを返す実装と
        /// なっていたが、仕様を見直した結果、内部で保持しているUUIDを返却する
        /// 方針に変更してあったが、AutoUpdateなどアプリケーションの特殊性が
        /// あるため今回変更を見送る
        /// </remarks>
        public static string GetMachineUUID()
        {
            // Any exception from the WMI query is swallowed and falls through to the Guid.Empty
            // return below, including the one raised when the UUID property is null.
            try
            {
                // クラス"Win32_ComputerSystemProduct"からインスタンスを取得
                using (ManagementClass mc = new ManagementClass("Win32_ComputerSystemProduct"))

                // インスタンスプロパティを全取得  
                using (ManagementObjectCollection instances = mc.GetInstances())
                {

                String strUUID = string.Empty;
                // Only the first instance is read. With no instances the loop never runs and the
                // result is an empty string, not the Guid.Empty string.
                foreach (ManagementObject obj in instances)
                {
                    strUUID = obj["UUID"].ToString().ToLower();
                    break;
                }

                return strUUID;
                }
            }
            catch
            {
            }

            return Guid.Empty.ToString();
        }
	}
}
