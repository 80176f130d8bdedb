/*
 * Maps a log entry's StatusKind to display resources: GetLogKindImg picks an image name and
 * GetLogKind a text label. Both return an empty string and log a warning when the entry is null.
 * For a status outside the listed kinds, both log a warning naming the kind and return a
 * placeholder resource, an unknown-status image or an invalid-value text.
 */
using Caltetix.Dpm.Model;
using log4net;
using WebConsole.Common.Util;
using Caltetix.Dpm;

namespace WebConsole.Dpm.Util
{
    /// <summary>
    /// ログ関連Utilityクラス
    /// </summary>
    public class LogUtility
    {
        private static ILog logger = DpmLog.WebConsole;
        private static readonly string pageName = typeof(LogUtility).Name;

        /// <summary>
        /// 取得ログの状態区分により、ログの状態を表す画像名を取得する
        /// </summary>
        /// <param name="logInfo"></param>
        /// <returns></returns>
        public static string GetLogKindImg(LogInfo logInfo)
        {
            // Stays empty only when the entry is null.
            string img_Result = string.Empty;
            if (logInfo != null)
            {
                switch (logInfo.StatusKind)
                {
                    // Start and end share one image; abandon, refuse and timeout share the stop
                    // image; only errors get their own.
                    case LogKind.LOG_START:
                    case LogKind.LOG_END:
                        img_Result = Resources.Images.Img_Log_Start;
                        break;
                    case LogKind.LOG_ABANDON:
                    case LogKind.LOG_REFUSE:
                    case LogKind.LOG_TIMEOUT:
                        img_Result = Resources.Images.Img_Log_Stop;
                        break;
                    case LogKind.LOG_ERROR:
                        img_Result = Resources.Images.Img_Log_Error;
                        break;
                    // Unlisted kinds still return a non-empty image name, unlike a null entry.
                    default:
                        logger.WarnFormat("{0} :: GetLogKindImg, invalid StatusKind : {1}.", pageName, CommonUtility.ConvertEnumTypeToString(logInfo.StatusKind));
                        img_Result = Resources.Images.Img_Unknown;
                        break;
                }
            }
            else
            {
                // A null entry is logged and yields an empty image name, which callers receive
                // as-is.
                logger.WarnFormat("{0} :: GetLogKindImg, LogInfo is null.", pageName);
            }
            return img_Result;
        }

        /// <summary>
        /// 取得ログの状態区分により、ログの状態を取得する。
        /// </summary>
        /// <param name="logInfo"></param>
        /// <returns></returns>
        public static string GetLogKind(LogInfo logInfo)
        {
            // Stays empty only when the entry is null.
            string logKindStr = string.Empty;
            if (logInfo != null)
            {
                switch (logInfo.StatusKind)
                {
                    // Unlike the image mapping, each listed kind gets its own label here.
                    case LogKind.LOG_START:
                        logKindStr = Resources.Messages.Text_LogType_Start;
                        break;
                    case LogKind.LOG_END:
                        logKindStr = Resources.Messages.Text_LogType_Finish;
                        break;
                    case LogKind.LOG_ABANDON:
                        logKindStr = Resources.Messages.Text_LogType_Stop;
                        break;
                    case LogKind.LOG_REFUSE:
                        logKindStr = Resources.Messages.Text_LogType_ClientRefuse;
                        break;
                    case LogKind.LOG_ERROR:
                        logKindStr = Resources.Messages.Text_LogType_Error;
                        break;
                    case LogKind.LOG_TIMEOUT:
                        logKindStr = Resources.Messages.Text_LogType_TimeOut;
                        break;
                    default:
                        logger.WarnFormat("{0} :: GetLogKind, invalid StatusKind : {1}.", pageName, CommonUtility.ConvertEnumTypeToString(logInfo.StatusKind));
                        logKindStr = Resources.Messages.Text_InvaildValue;
                        break;
                }
            }
            else
            {
                logger.WarnFormat("{0} :: GetLogKind, LogInfo is null.", pageName);
            }
            return logKindStr;
        }

    }
}
