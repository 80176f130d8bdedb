/*
 * Old-API request (ClearStatusInfo) that chooses which scenario status counts to clear through
 * four independent flags. All four start false, so a command with none set selects nothing.
 * Several flags may be true at once.
 */
namespace Caltetix.Dpm.Command
{
    /// <summary>
    /// シナリオ・ステータスを削除する
    /// </summary>
    public class ClearStatusInfoCommand : WinlinuxCommand
    {
        /// <summary>
        /// メソッドを初期化する
        /// </summary>
        public ClearStatusInfoCommand()
        {
            SendRequestID = ClearStatusInfo;
            IsOldApi = true;
            SendRequestType = 0;
        }

        /// <summary>
        /// Each flag is a separate field; setting one never changes another.
        /// </summary>
        private bool sendFinish;
        /// <summary>
        /// 正常と完了を削除するかどうか
        /// </summary>
        public bool SendFinish { get { return sendFinish; } set { sendFinish = value; } }

        private bool sendScenarioError;
        /// <summary>
        /// 実行失敗件数を削除するかどうか
        /// </summary>
        public bool SendScenarioError { get { return sendScenarioError; } set { sendScenarioError = value; } }

        private bool sendStop;
        /// <summary>
        /// 中止件数を削除するかどうか
        /// </summary>
        public bool SendStop { get { return sendStop; } set { sendStop = value; } }

        private bool sendWakeOnLanError;
        /// <summary>
        /// 起動失敗件数を削除するかどうか
        /// </summary>
        public bool SendWakeOnLanError { get { return sendWakeOnLanError; } set { sendWakeOnLanError = value; } }

    }
}
