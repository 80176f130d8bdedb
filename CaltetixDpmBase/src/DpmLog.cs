/*
 * Exposes the application's named log4net loggers as static fields, created once when the class is
 * first used.
 */
using log4net;
namespace Caltetix.Dpm
{
    /// <summary>
    /// ログを取得する
    /// </summary>
    public sealed class DpmLog
    {
        private const string LOG_TRACE = "Trace";
        private const string LOG_Error = "Error";
        private const string LOG_LibAPI = "LibAPI";
        private const string LOG_Brower = "Browser";
        private const string LOG_WEBCONSOLE = "WebConsole";
        private const string LOG_POLLING = "Polling";
        private const string LOG_JSOXEVENT = "JSOX";

        private DpmLog() { }

        /// <summary>
        /// Loggers are looked up by name, so the log4net configuration needs entries for Trace,
        /// Error, LibAPI, Browser, WebConsole, Polling and JSOX to give each its own output.
        /// </summary>
        public static readonly ILog Trace = LogFactory.GetLogger(LOG_TRACE);

        public static readonly ILog Error = LogFactory.GetLogger(LOG_Error);

        public static readonly ILog LibAPI = LogFactory.GetLogger(LOG_LibAPI);

        /// <summary>
        /// This field is named Client but writes to the logger named Browser.
        /// </summary>
        public static readonly ILog Client = LogFactory.GetLogger(LOG_Brower);

        public static readonly ILog WebConsole = LogFactory.GetLogger(LOG_WEBCONSOLE);

        public static readonly ILog Polling = LogFactory.GetLogger(LOG_POLLING);

        public static readonly ILog JSOX = LogFactory.GetLogger(LOG_JSOXEVENT);
    }
}
