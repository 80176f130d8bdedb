/*
 * Defines the API and library version numbers as constants in a class that cannot be instantiated;
 * the API value 1536 stays below the library value 1538.
 */
namespace Caltetix.Dpm
{
    // DPM for Win/LInux で内部的に使用しているバージョン番号です．
    // WebConsoleはライブラリのバージョンはここで定義されているものである必要があります．
    // APIのバージョンはライブラリのバージョンよりも小さいものである必要があります。
    // 共通部ライブラリからセットアップで使用するバージョン番号と一致しなくなっていることが
    // 分かったので、ここの値を変更します。
    public sealed class DpmWinLinuxVersion
    {
        /// DPM for Win/LInux API バージョン
        public const short APIVersion = 1536;
        ///  DPM for Win/LInux ライブラリ バージョン
        public const short LibarayVersion = 1538;

        private DpmWinLinuxVersion() { }
    }
}
