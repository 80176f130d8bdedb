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
        FileExecuteAfterCopy = 8

    }
}
