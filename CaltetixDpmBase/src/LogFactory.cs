/*
 * Wraps log4net setup and logger lookup so the rest of the code does not call log4net's managers
 * directly.
 */
using System;
using log4net;
using log4net.Config;
using System.IO;

namespace Caltetix.Dpm
{
    /// <summary>
    /// ログファイルを指定して、DpmLogを取得する
    /// </summary>
    public sealed class LogFactory
    {
        private LogFactory() { }

        /// <summary>
        /// ログを設定する
        /// </summary>
        /// <param name="configFile"></param>
        public static void Configure(string configFile)
        {
            // The file is watched and reloaded whenever it changes, so logging settings can change
            // without a restart.
            XmlConfigurator.ConfigureAndWatch(new FileInfo(configFile));
        }

        /// <summary>
        /// ログを取得する
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public static ILog GetLogger(string key)
        {
            return LogManager.GetLogger(key);
        }

        /// <summary>
        /// ログを取得する
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public static ILog GetLogger(Type type)
        {
            // The logger is named after the type's full name.
            return LogManager.GetLogger(type);
        }
    }
}
