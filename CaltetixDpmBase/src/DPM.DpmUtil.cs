/*
 * Escapes a folder path so that existing backslashes and slashes become literal and each '#'
 * becomes a path separator.
 */
using System;
using System.Text;

namespace Caltetix.Dpm
{
    /// <summary>
    /// ユーティリティクラス
    /// </summary>
    public class DpmUtil
    {
        /// <summary>
        /// フォルダ情報をコンストラクタで解釈できる形式に変換します。
        /// </summary>
        /// <param name="path">変換元のパス</param>
        /// <returns>変換後のパス</returns>
        public static String TranslateGroupPath(String path)
        {
            // 初期値を作成（与えられた文字列が空の場合は空を返す）
            if (string.IsNullOrEmpty(path))
            {
                return string.Empty;
            }

            // StringBuilderのメソッドを使い、文字列を書き換えていく

            // \から\\へ変換
            // /から\/へ変換
            // #から/へ変換
            return new StringBuilder(path)
                .Replace("\\", "\\\\")
                .Replace("/", "\\/")
                .Replace("#", "/")
                .ToString();
        }
    }
}
