/*
 * Carries the error code and the short and long messages returned when a scenario run fails. All
 * three start as empty strings rather than null, so readers can show or compare them without a
 * null check. The setters still accept null, however.
 */
using System.Xml.Serialization;

namespace Caltetix.Dpm.Model
{
    /// <summary>
    ///シナリオの実行エラーの詳細
    /// </summary>
    public class ScenarioExecuteErrorDetail
    {
        private string errorCode = string.Empty;
        /// <summary>
        ///シナリオ実行の失敗理由へ返回したエラーコード
        /// </summary>
        public string ErrorCode
        {
            get { return errorCode; }
            set { errorCode = value; }
        }

        private string errorMessage = string.Empty;
        /// <summary>
        ///シナリオ実行の失敗理由へ返回したエラーのShortメッセージ
        /// </summary>
        public string ErrorMessage
        {
            get { return errorMessage; }
            set { errorMessage = value; }
        }

        private string errorDetail = string.Empty;
        /// <summary>
        ///シナリオ実行の失敗理由へ返回したエラーのLongメッセージ
        /// </summary>
        public string ErrorDetail
        {
            get { return errorDetail; }
            set { errorDetail = value; }
        }
    }
}
