/*
 * Old-API request (AddLicenseKey) that carries one licence key string to register.
 */
namespace Caltetix.Dpm.Command
{
    /// <summary>
    /// 許諾証書データを新規登録する
    /// </summary>
    public class AddLicenseCommand : WinlinuxCommand
    {
        /// <summary>
        /// メソッドを初期化する
        /// </summary>
        public AddLicenseCommand()
        {
            SendRequestID = AddLicenseKey;
            IsOldApi = true;
            SendRequestType = 0;
        }

        /// <summary>
        /// ライセンスキー
        /// </summary>
        public string SendLicenseKey
        {
            get { return sendLicenseKey; }
            set { sendLicenseKey = value; }
        }

        /// <summary>
        /// Declared after its property, which has no effect in C#. The empty default means an unset
        /// key reads as empty text rather than null.
        /// </summary>
        private string sendLicenseKey = "";
    }
}
