using System;

using log4net;

namespace Caltetix.Dpm
{

    /// <summary>
    /// Log クラスを管理するクラス。
    /// </summary>
    public sealed class DpmLog
    {
        /// <summary>
        /// Private constructor.
        /// </summary>
        private DpmLog() 
        {
        }

        /// <summary>
        /// デバッグ
        /// </summary>
        public static readonly ILog Trace = LogFactory.GetLogger(LOG_TRACE);

        /// <summary>
        /// エラー
        /// </summary>
        public static readonly ILog Error = LogFactory.GetLogger(LOG_Error);

        /// <summary>
        /// Logger for library API calls.
        /// </summary>
        public static readonly ILog LibAPI = LogFactory.GetLogger(LOG_LibAPI);

        /// <summary>
        /// クライアント
        /// </summary>
        public static readonly ILog Client = LogFactory.GetLogger(LOG_Brower);

        /// <summary>
        /// WebConsole
        /// </summary>
        public static readonly ILog WebConsole = LogFactory.GetLogger(LOG_WEBCONSOLE);

        /// <summary>
        /// ポーリング
        /// </summary>
        public static readonly ILog Polling = LogFactory.GetLogger(LOG_POLLING);

        /// <summary>
        /// JSOXイベント
        /// </summary>
        public static readonly ILog JSOX = LogFactory.GetLogger(LOG_JSOXEVENT);

        /// <summary>
        /// ログ用　トレースログ
        /// </summary>
        private const string LOG_TRACE = "Trace";

        /// <summary>
        /// ログ用　エラー
        /// </summary>
        private const string LOG_Error = "Error";

        /// <summary>
        /// ログ用　ライブラリAPI
        /// </summary>
        private const string LOG_LibAPI = "LibAPI";

        /// <summary>
        /// ログ用　クライアント
        /// </summary>
        private const string LOG_Brower = "Browser";

        /// <summary>
        /// WebConsoleログ
        /// </summary>
        private const string LOG_WEBCONSOLE = "WebConsole";

        /// <summary>
        /// ポーリングログ
        /// </summary>
        private const string LOG_POLLING = "Polling";

        /// <summary>
        /// JSOXイベントログ
        /// </summary>
        private const string LOG_JSOXEVENT = "JSOX";
   }

   /// <summary>
    /// Factory for log object.
   /// </summary>
   public sealed class LogFactory
   {
       /// <summary>
       /// Private constructor.
       /// </summary>
       private LogFactory()
       {
           // do nothing.
       }

       /// <summary>
       /// Configure.
       /// </summary>
       /// <param name="configFile"></param>
       public static void Configure(string configFile)
       {
           // Watches the file, so edits to the log4net configuration take effect without
           // restarting.
           log4net.Config.XmlConfigurator.ConfigureAndWatch(
               new System.IO.FileInfo(configFile));
       }

       /// <summary>
       /// Return a ILog instance that told key.
       /// </summary>
       /// <param name="key">key</param>
       /// <returns>Instance of ILog</returns>
       public static ILog GetLogger(string key)
       {
           return LogManager.GetLogger(key);
       }

       /// <summary>
       /// Return a ILog instance that told type.
       /// </summary>
       /// <param name="type">Type</param>
       /// <returns>Instance of ILog</returns>
       public static ILog GetLogger(Type type)
       {
           return LogManager.GetLogger(type);
       }
   }
}
