/*
 * Holds how a scenario runs: whether to reboot or shut down, how many retries to make, and a set
 * of detailed options. A new instance has both switches off, zero retries and its own
 * detail-option object.
 */
namespace Caltetix.Dpm.Model
{
    /// <summary>
    /// 実行情報
    /// </summary>
    public class ExecutionInfo : IExecutionInfo
    {
        /// <summary>
        /// リブート指定フラグ
        /// (True:リブート指定あり、False:リブート指定なし)
        /// </summary>
        private bool reboot;

        /// <summary>
        /// シャットダウンフラグ
        /// （True :シャットダウン有り、 False：シャットダウン無し）
        /// </summary>
        private bool shutdown;

        /// <summary>
        /// リトライ回数
        /// </summary>
        private int retryCount;

        /// <summary>
        /// 実行情報(詳細オプション)
        /// </summary>
        private ExecutionDetailOption detailOption;

        /// <summary>
        /// 実行情報　初期化
        /// </summary>
        public ExecutionInfo()
        {
            // DetailOption is created here, so it is never null on a new instance, though the
            // setter can still replace it with null.
            detailOption = new ExecutionDetailOption();
            reboot = false;
            // Reboot and Shutdown are separate flags, and nothing here prevents both from being
            // true at once.
            shutdown = false;
            retryCount = 0;
        }

        /// <summary>
        /// リブート指定フラグ プロパティ
        /// </summary>
        public bool Reboot
        {
            get { return reboot; }
            set { reboot = value; }
        }

        /// <summary>
        /// シャットダウンフラグ　プロパティ
        /// </summary>
        public bool Shutdown
        {
            get { return shutdown; }
            set { shutdown = value; }
        }

        /// <summary>
        /// リトライ回数　プロパティ
        /// </summary>
        public int RetryCount
        {
            // RetryCount accepts any int; this class enforces no range.
            get { return retryCount; }
            set { retryCount = value; }
        }

        /// <summary>
        /// 実行情報　 詳細オプション　プロパティ
        /// </summary>
        public ExecutionDetailOption DetailOption
        {
            get { return detailOption; }
            set { detailOption = value; }
        }
    }
}
