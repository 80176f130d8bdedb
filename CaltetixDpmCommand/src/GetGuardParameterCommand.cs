/*
 * Has no send parameters; it receives one GuardParameter through the old API form, and the field
 * is null until assigned.
 */
namespace Caltetix.Dpm.Command
{
    using Caltetix.Dpm.Model;

    /// <summary>
    /// ガードパラメータ取得
    /// </summary>
    public class GetGuardParameterCommand : WinlinuxCommand
    {
        /// <summary>
        /// ガードパラメータ情報
        /// </summary>
        private GuardParameter recGuardparameter;
        
        /// <summary>
        /// このコマンドが保持する機能名を取得します
        /// </summary>
        public GetGuardParameterCommand() 
        {
            // Old API form: the ID selects the request and the type stays 0.
            SendRequestID = 7;
            IsOldApi = true;
            SendRequestType = 0;
        }

        /// <summary>
        /// 受信パラメータのガードパラメータ情報を取得・設定します
        /// </summary>
        public GuardParameter RecGuardParameter
        {
            get { return this.recGuardparameter; }
            set { this.recGuardparameter = value; }
        }
    }
}
