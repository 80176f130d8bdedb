/*
 * Has no send parameters; it receives the available languages as a LanguageType array, which is
 * null until assigned.
 */
namespace Caltetix.Dpm.Command
{
    using Caltetix.Dpm.Model;

    /// <summary>
    /// 言語情報取得
    /// </summary>
    public class GetLanguageCommand : WinlinuxCommand
    {
        /// <summary>
        /// 言語情報
        /// </summary>
        private LanguageType[] recLanguageInfo;

        /// <summary>
        /// このコマンドが保持する機能名を取得します
        /// </summary>
        public GetLanguageCommand()
        {
            SendRequestID = 63;
            IsOldApi = false;
            SendRequestType = WinlinuxCommand.APIREQ_GetLanguageInfo;
        }

        /// <summary>
        /// 受信パラメータの言語情報を取得・設定します
        /// </summary>
        public LanguageType[] RecLanguageInfo
        {
            // Returns the stored array itself, so a change one caller makes to an element is
            // visible to every other reader.
            get { return this.recLanguageInfo; }
            set { this.recLanguageInfo = value; }
        }
    }
}
