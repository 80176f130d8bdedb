using System;

namespace Caltetix.Dpm.Model
{
    /// <summary>
    /// シナリオファイル連携の操作種類を定義します
    /// </summary>
    [FlagsAttribute]
    public enum FileOperateType
    {
        /// <summary>
        /// ファイル転送
        /// </summary>
        FileCopy = 0,
        /// <summary>
        /// ファイル正常削除
        /// </summary>
        FileDelete = 1,
        /// <summary>
        /// ファイル作成
        /// </summary>
        CreateFile = 2,
        /// <summary>
        /// ファイル取得
        /// </summary>
        GetInfor = 3,
        /// <summary>
        /// フォルダ削除
        /// </summary>
        DeleteFolder = 4,
        /// <summary>
        /// ファイル実行
        /// </summary>
        ExecuteFile = 6,
        /// <summary>
        /// 転送後ファイル実行
        /// </summary>
        FileExecuteAfterCopy = 8,
        /// <summary>File copy</summary>
        Copy = FileCopy,
        /// <summary>File copy</summary>
        OperateTypeFileCopy = FileCopy,
        /// <summary>File delete</summary>
        DELETE = FileDelete,
        /// <summary>File delete</summary>
        OperateTypeFileDelete = FileDelete,
        /// <summary>File execute</summary>
        OperateTypeFileRun = ExecuteFile,
        /// <summary>Execute after copy</summary>
        OperateTypeFileExecAfterCopy = FileExecuteAfterCopy,
        /// <summary>File log: file creation (code 2)</summary>
        UI_FILEOPERATE = CreateFile,
        /// <summary>File log: file information (code 3)</summary>
        REQUEST_SUCCESSED = GetInfor,
        /// <summary>File log: file execution (code 6)</summary>
        REQUEST_FAILED = ExecuteFile,
        /// <summary>File log: execution after copy (code 8)</summary>
        REQUEST_PROGRESS = FileExecuteAfterCopy,
        /// <summary>File log: other code</summary>
        FILE_OTHER = 256
    }
}
