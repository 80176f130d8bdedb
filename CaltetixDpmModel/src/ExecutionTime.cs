/*
 * Holds a power-on time and a planned client shutdown time as strings, plus a force-shutdown flag.
 * The constructor sets both times to empty strings and the flag to false. Nothing here parses the
 * times, so their format is whatever the caller stores.
 */
namespace Caltetix.Dpm.Model
{
    /// <summary>
    /// 実行時刻
    /// </summary>
    [System.Serializable]
    public class ExecutionTime
    {
        private string poweronTime;
        private string shutDownTime;
        private bool forceShutdown;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ExecutionTime()
        {
            this.poweronTime = "";
            this.shutDownTime = "";
            this.forceShutdown = false;
        }

        /// <summary>
        /// ウェイク・オン・ラン時刻
        /// </summary>
        public string PoweronTime
        {
            get { return this.poweronTime; }
            set { this.poweronTime = value; }
        }

        /// <summary>
        /// クライアント側シャットダウン予定時刻
        /// </summary>
        public string ShutDownTime
        {
            get { return this.shutDownTime; }
            set { this.shutDownTime = value; }
        }

        /// <summary>
        /// 強制シャットダウンフラグ
        /// </summary>
        public bool ForceShutdown
        {
            get { return forceShutdown; }
            set { forceShutdown = value; }
        }
    }
}
