/*
 * Looks up localized error messages by code or key from the ErrorMessages resources embedded in
 * this assembly. Integer codes are turned into their decimal text and passed to the string
 * overloads, which share one lazily created static ResourceManager.
 */
using System.Text;
using System.Globalization;
using System.Reflection;
using System.Resources;

namespace Caltetix.Dpm.Model
{
    /// <summary>
    /// エラーメッセージハンドラ
    /// </summary>
    public sealed class ErrorMessage
    {
        /// <summary>
        /// Created on the first lookup by either string overload and reused afterwards.
        /// </summary>
        private static ResourceManager ResMng = null;

        private ErrorMessage() { }

        /// <summary>
        /// エラーメッセージを取得する
        /// ロケールは、現在のスレッドのカルチャを利用する。
        /// </summary>
        /// <param name="ErrorCode"></param>
        /// <returns></returns>
        public static string GetErrorMessage(int ErrorCode)
        {
            // A code of 7890 becomes the key "7890"; with no culture passed, the lookup uses the
            // thread's current UI culture.
            return GetErrorMessage(ErrorCode.ToString());
        }

        /// <summary>
        /// エラーメッセージを取得する
        /// </summary>
        /// <param name="ErrorCode"></param>
        /// <returns></returns>
        public static string GetErrorMessage(int ErrorCode, CultureInfo culture)
        {
            return GetErrorMessage(ErrorCode.ToString(), culture);
        }

        /// <summary>
        /// リソースキーからエラーメッセージを取得する
        /// </summary>
        /// <param name="resourceKey">リソースキー</param>
        /// <returns>リソースキーに対応したエラーメッセージ</returns>
        public static string GetErrorMessage(string resourceKey)
        {
            string message = string.Empty;

            if (ResMng == null)
            {
                // The base name is the full name of the ErrorMessages type, the same name its
                // generated class uses, so both read the same embedded resource.
                ResMng = new ResourceManager(typeof(ErrorMessages).FullName,
                                             typeof(ErrorMessage).Assembly);
            }

            // GetString returns null, not an empty string, when no entry exists for the key.
            message = ResMng.GetString(resourceKey);

            return message;
        }

        /// <summary>
        /// リソースキーからエラーメッセージを取得する
        /// </summary>
        /// <param name="resourceKey">リソースキー</param>
        /// <param name="culture">カルチャ情報</param>
        /// <returns>リソースキーに対応したエラーメッセージ</returns>
        public static string GetErrorMessage(string resourceKey, CultureInfo culture)
        {
            string message = string.Empty;

            if (ResMng == null)
            {
                ResMng = new ResourceManager(typeof(ErrorMessages).FullName,
                                             typeof(ErrorMessage).Assembly);
            }

            message = ResMng.GetString(resourceKey, culture);

            return message;
        }
    }
}
