/*
 * Has no send parameters and receives a single IDetailSetInfo, which is null until assigned.
 */
namespace Caltetix.Dpm.Command
{
    using Caltetix.Dpm.Model;

    /// <summary>
    /// OS詳細情報取得
    /// </summary>
    public class GetDetailSetCommand : WinlinuxCommand
    {
        /// <summary>
        /// ドライバ情報
        /// </summary>
        private IDetailSetInfo recDetailSetInfo;

        /// <summary>
        /// このコマンドが保持する機能名を取得します
        /// </summary>
        public GetDetailSetCommand()
        {
            SendRequestID = 63;
            IsOldApi = false;
            // The request type is a bare literal on the shared ID 63, not one of the named
            // WinlinuxCommand constants that most commands here use.
            SendRequestType = 10;
        }

        /// <summary>
        /// 受信パラメータのOSDetail情報を取得・設定します
        /// </summary>
        public IDetailSetInfo RecDetailSetInfo
        {
            get
            {
                 return this.recDetailSetInfo;
            }

            set
            {
                this.recDetailSetInfo = value;
            }
        }
    }
}
