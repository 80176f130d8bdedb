/*
 * Error codes raised by the command layer and by the operations above it, as integer constants
 * keyed into the ErrorMessages resource. Each one is an existing code of DpmWebErrorCode or of
 * ErrorMessages under the name its callers use.
 */
using Caltetix.Dpm.Model;

namespace Caltetix.Dpm
{
    /// <summary>
    /// エラーコード
    /// </summary>
    public sealed class ErrorCode
    {
        private ErrorCode()
        {
        }

        /// <summary>
        /// フォルダ作成失敗 (text with {0} = folder path)
        /// </summary>
        public const int RET_ERROR_FOLDER_MKDIR_7861 = 7861;

        /// <summary>
        /// 受信した情報がない (the object information could not be obtained)
        /// </summary>
        public const int NotFoundObject = DpmWebErrorCode.ERR_GET_OBJECTINFO;
    }
}
