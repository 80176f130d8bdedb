/*
 * Turns the status kind of a log record into the icon path and the display text shown for it. Both
 * methods switch on LogInfo.StatusKind and take values from the Images and Messages resources.
 * Each logs a warning through the shared web console logger, prefixed with the class name, for a
 * null record or an unlisted kind. A null record yields an empty string from both.
 */
using Caltetix.Dpm.Model;
using Resources;
using Caltetix.Dpm;
using WebConsole.Common.Util;

namespace WebConsole.Dpm.Util
{
    /// <summary>
    /// Logのユーティリティ
    /// </summary>
    public class LogUtility
    {
        /// <summary>
        /// mLogger
        /// </summary>
        private static log4net.ILog logger = DpmLog.WebConsole;
        /// <summary>
        /// pageName
        /// </summary>
        private static readonly string pageName = typeof(LogUtility).Name;

        /// <summary>
        /// Logのアイコンを取得する
        /// </summary>
        /// <param name="logInfo">logInfo</param>
        /// <returns>Logのアイコン</returns>
        public static string GetLogKindImg(LogInfo logInfo)
        {
            // Stays empty only when logInfo is null; an unlisted kind gets the unknown icon
            // instead, so callers can tell the two cases apart.
            string imgPath = string.Empty;

            if (logInfo != null)
            {
                // Both start kinds share one icon, while stop, refuse and timeout share the stop
                // icon, and error has its own; e.g. TimeOutBu shows the stop icon.
                switch (logInfo.StatusKind)
                {
                    case LogKind.StartBu:
                    case LogKind.StartScheduleBu:
                        imgPath = Images.Img_Log_Start;
                        break;
                    case LogKind.StopBu:
                    case LogKind.RefuseBu:
                    case LogKind.TimeOutBu:
                        imgPath = Images.Img_Log_Stop;
                        break;
                    case LogKind.ErrorBu:
                        imgPath = Images.Img_Log_Error;
                        break;
                    default:
                        // The kind is converted to text by CommonUtility so the unlisted enum
                        // value can be identified in the log.
                        logger.Warn(string.Format("{0} :: GetLogKindImg, invalid StatusKind : {1}.", pageName, CommonUtility.ConvertEnumTypeToString(logInfo.StatusKind)));
                        imgPath = Images.Img_Unknown;
                        break;
                }
            }
            else
            {
                logger.Warn(string.Format("{0} :: GetLogKindImg, LogInfo is null.", pageName));
            }

            return imgPath;
        }

        #region GetLogKind(LogInfo logInfo)
        /// <summary>
        /// Logの種類の文字列を取得する
        /// </summary>
        /// <param name="logInfo">logInfo</param>
        /// <returns>Logの種類の文字列</returns>
        public static string GetLogKind(LogInfo logInfo)
        {
            // Returned empty for a null record, while an unlisted kind yields the invalid-value
            // text.
            string rtnValue = string.Empty;

            if (logInfo != null)
            {
                // Unlike the icon mapping, each kind gets its own text, so refuse and timeout read
                // differently although they share the stop icon.
                switch (logInfo.StatusKind)
                {
                    case LogKind.StartBu:
                        rtnValue = Messages.Text_LogType_Start;
                        break;
                    case LogKind.StartScheduleBu:
                        rtnValue = Messages.Text_LogType_Finish;
                        break;
                    case LogKind.StopBu:
                        rtnValue = Messages.Text_LogType_Stop;
                        break;
                    case LogKind.RefuseBu:
                        rtnValue = Messages.Text_LogType_ClientRefuse;
                        break;
                    case LogKind.ErrorBu:
                        rtnValue = Messages.Text_LogType_Error;
                        break;
                    case LogKind.TimeOutBu:
                        rtnValue = Messages.Text_LogType_TimeOut;
                        break;
                    default:
                        logger.Warn(string.Format("{0} :: GetLogKind, invalid StatusKind : {1}.", pageName, CommonUtility.ConvertEnumTypeToString(logInfo.StatusKind)));
                        rtnValue = Messages.Text_InvaildValue;
                        break;
                }
            }
            else
            {
                logger.Warn(string.Format("{0} :: GetLogKind, LogInfo is null.", pageName));
            }

            return rtnValue;
        }
        #endregion
    }
}
