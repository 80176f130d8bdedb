using System;

namespace Caltetix.Dpm.Model
{
    /// <summary>
    /// 転送の種類を定義します。
    /// </summary>
    [FlagsAttribute]
    public enum FileType
    {
        /// <summary>
        /// フォルダ
        /// </summary>
        Folder = 0,
        /// <summary>
        /// ファイル
        /// </summary>
        File = 1,
        /// <summary>
        /// ドライバ
        /// </summary>
        Driver = 2,
        /// <summary>Folder</summary>
        FOLDER = Folder,
        /// <summary>File</summary>
        FILE = File,
        /// <summary>Drive</summary>
        DRIVE = Driver
    }
}
