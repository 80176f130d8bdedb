/*
 * Receives registered license data through the old API form: an array of LicenseInfo plus two
 * separate counts, one of licenses and one of computers. There are no send parameters. The array
 * is null and both counts are zero until assigned, and nothing here ties LicenseCount to the
 * array's length.
 */
namespace Caltetix.Dpm.Command
{
    using Caltetix.Dpm.Model;

    /// <summary>
    /// ライセンス情報取得機能のドライバインターフェースクラス
    /// </summary>
    public class GetRegisterLicenseCommand : WinlinuxCommand
    {
        /// <summary>
        /// ライセンス情報
        /// </summary>
        private LicenseInfo[] recLicenseInfo;

        /// <summary>
        /// ライセンス数
        /// </summary>
        private int licenseCount;

        /// <summary>
        /// コンピュータ数
        /// </summary>
        private int computerCount;

        /// <summary>
        /// このコマンドが保持する機能名を取得します
        /// </summary>
        public GetRegisterLicenseCommand()
        {
            // Old API form: the request ID selects the request and the type stays 0.
            SendRequestID = 6;
            IsOldApi = true;
            SendRequestType = 0;
        }

        /// <summary>
        /// 受信パラメータのライセンス情報を取得・設定します
        /// </summary>
        public LicenseInfo[] RecLicenseInfo
        {
            get
            {
                return this.recLicenseInfo;
            }

            set
            {
                this.recLicenseInfo = value;
            }
        }

        /// <summary>
        /// 受信パラメータのTotalLicenseを取得・設定します
        /// </summary>
        public int LicenseCount
        {
            get 
            { 
                return this.licenseCount; 
            }
            
            set 
            { 
                this.licenseCount = value; 
            }
        }

        /// <summary>
        /// 受信パラメータのComputerを取得・設定します
        /// </summary>
        public int ComputerCount
        {
            get 
            { 
                // Independent of LicenseCount; comparing the two, for example 10 licenses against
                // 12 computers, is left to whoever reads this command.
                return this.computerCount; 
            }

            set 
            { 
                this.computerCount = value; 
            }
        }
    }
}
