/*
 * Error codes the API raises under their own names; each is one of the codes of DpmWebErrorCode,
 * whose texts the ErrorMessages resource holds.
 */
using Caltetix.Dpm.Model;

namespace Caltetix.Dpm
{
    /// <summary>
    /// API内部エラーコード
    /// </summary>
    internal static class OperationError
    {
        /// <summary>マネージャ設定ファイルの読み込みに失敗した (7892)</summary>
        public const int ReadDpmConfig = DpmWebErrorCode.ERR_WEBSERVER_CONFIGURATION;

        /// <summary>試用期間が切れている (7908)</summary>
        public const int CheckTrial = DpmWebErrorCode.ERR_TRIALPERIODPASSED;

        /// <summary>共通エラー (7890)</summary>
        public const int Undefined = DpmWebErrorCode.ERR_COMMON;

        /// <summary>サーバ詳細情報の取得に失敗した (7890)</summary>
        public const int ERR_7890_GetServerDetailInformationError = DpmWebErrorCode.ERR_COMMON;

        /// <summary>ログインできない: 試用期間が切れている (7908)</summary>
        public const int ERR_7908_LogOnInvalidParameter = DpmWebErrorCode.ERR_TRIALPERIODPASSED;

        /// <summary>ログインできない: ログイン権限がない (7910)</summary>
        public const int ERR_7910_LogOnUserIsInuse = DpmWebErrorCode.ERR_NORIGHTLOGON;
    }

    /// <summary>
    /// メッセージコード
    /// </summary>
    internal enum MessageCode
    {
        /// <summary>管理サーバからの電文が不正 (7906)</summary>
        ProtocolError = DpmWebErrorCode.ERR_PROTOCOL_MESSAGES
    }
}
