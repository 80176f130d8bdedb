/*
 * Models a file operation against a managed computer and the file entries it works with.
 * ComputerFileInfo names the operation and the source and destination paths, and holds paging
 * counters and switches for unzip, execute, compress, replace, encrypt, delete and same-name
 * delete. It also holds the target's UUID and MAC, a callback number, access-right values with
 * their OS kind, and a byte buffer of data to write. FileInfor describes one file by path, name,
 * size, update time and kind, and ComputerFileInfo keeps such entries in FileInfoList. Neither
 * class checks its values.
 */
using System;
using System.Collections.Generic;

namespace Caltetix.Dpm.Model
{
    /// <summary>
    /// ComputerInfo creates one of these in its own constructor, so every computer record starts
    /// out carrying an empty information request.
    /// </summary>
    public class ComputerFileInfo : IComputerFileInfo
    {
        private List<FileInfor> fileInfoListfield;
        private FileOperateType operateTypefield;
        private String filePathDestfield;
        private String filePathSrcfield;
        private int countAllfield;
        private int countPagefield;
        private bool unZipfield;
        private bool executefield;
        private String parameterfield;
        private String executefilefield;
        private bool compressfield;
        private bool replacefield;
        private bool encryptionfield;
        private String uuidfield;
        private String macfield;
        private int callBackIDfield;
        private String userNamefield;
        private bool deletefield;
        private bool accessSetFlagfield;
        private FileOSType oSTypefield;
        /// <summary>
        /// Two separate ints hold access-right values. Per the property comments, the first applies
        /// to both OS families and the second only to Windows.
        /// </summary>
        private int accessValuefield1;
        private int accessValuefield2;
        /// <summary>
        /// DataByte holds the raw content to write. The constructor starts it as a zero-length
        /// array, so its Length can be read without a null check.
        /// </summary>
        private Byte[] dataBytefield;
        /// <summary>
        /// 同じファイル名のファイルがあったときの、削除。trueなら削除。
        /// </summary>
        private bool samenamedeletefield;


        /// <summary>
        /// リストの格納
        /// </summary>
        public List<FileInfor> FileInfoList { get { return fileInfoListfield; } set { fileInfoListfield = value; } }
        /// <summary>
        /// 移動先のパス
        /// </summary>
        public string FilePathDest { get { return filePathDestfield; } set { filePathDestfield = value; } }
        /// <summary>
        /// 移動元のパス
        /// </summary>
        public string FilePathSrc { get { return filePathSrcfield; } set { filePathSrcfield = value; } }
        /// <summary>
        /// 移動タイプ
        /// </summary>
        public FileOperateType OperateType { get { return operateTypefield; } set { operateTypefield = value; } }
        /// <summary>
        /// 取得する総数情報
        /// </summary>
        public int CountAll { get { return countAllfield; } set { countAllfield = value; } }
        /// <summary>
        /// ページ番号
        /// </summary>
        public int CountPage { get { return countPagefield; } set { countPagefield = value; } }
        /// <summary>
        /// 圧縮したのを解凍するオプション
        /// </summary>
        public bool UnZip { get { return unZipfield; } set { unZipfield = value; } }
        /// <summary>
        /// 実行するか
        /// </summary>
        public bool Execute { get { return executefield; } set { executefield = value; } }
        /// <summary>
        /// 渡すパラメータ
        /// </summary>
        public string Parameter { get { return parameterfield; } set { parameterfield = value; } }
        /// <summary>
        /// 実行するファイル
        /// </summary>
        public string ExecuteFileName { get { return executefilefield; } set { executefilefield = value; } }
        /// <summary>
        /// 圧縮してたら圧縮する
        /// </summary>
        public bool Compress { get { return compressfield; } set { compressfield = value; } }
        /// <summary>
        /// 存在すればtrueならばリプレイス、falseなら追加時間降順
        /// </summary>
        public bool Replace { get { return replacefield; } set { replacefield = value; } }
        /// <summary>
        /// 暗号文化フラグかどうか
        /// </summary>
        public bool Encryption { get { return encryptionfield; } set { encryptionfield = value; } }
        /// <summary>
        /// UUID
        /// </summary>
        public string UUID { get { return uuidfield; } set { uuidfield = value; } }
        /// <summary>
        /// MAC
        /// </summary>
        public string MAC { get { return macfield; } set { macfield = value; } }
        /// <summary>
        /// コールバック番号
        /// </summary>
        public int CallBackID { get { return callBackIDfield; } set { callBackIDfield = value; } }
        /// <summary>
        /// ユーザー名
        /// </summary>
        public string UserName { get { return userNamefield; } set { userNamefield = value; } }
        /// <summary>
        /// 削除フラグ
        /// </summary>
        public bool Delete { get { return deletefield; } set { deletefield = value; } }
        /// <summary>
        /// アクセス権限情報をセットするかどうか。trueなら情報を設定する。
        /// </summary>
        public bool AccessSetFlag { get { return accessSetFlagfield; } set { accessSetFlagfield = value; } }
        /// <summary>
        /// アクセス権限情報設定時のOS指定
        /// </summary>
        public FileOSType OSType { get { return oSTypefield; } set { oSTypefield = value; } }
        /// <summary>
        /// その１
        /// unix,windows。
        /// </summary>
        public int AccessValue1 { get { return accessValuefield1; } set { accessValuefield1 = value; } }
        /// <summary>
        /// その２
        /// windowsのみ
        /// </summary>
        public int AccessValue2 { get { return accessValuefield2; } set { accessValuefield2 = value; } }
        /// <summary>
        /// 書き込む際のデータ部分
        /// </summary>
        public Byte[] DataByte{ get { return dataBytefield; } set { dataBytefield = value; } }
        /// <summary>
        /// 同じファイル名のファイルがあったときの、削除。trueなら削除。
        /// </summary>
        public bool SameNameDelete { get { return samenamedeletefield; } set { samenamedeletefield = value; } }

        /// <summary>
        /// 初期化
        /// </summary>
        public ComputerFileInfo()
        {
            // The list starts empty and the operation defaults to FileOperateType.GetInfor, so a
            // new instance describes an information request until OperateType is changed.
            fileInfoListfield = new List<FileInfor>();
            operateTypefield = FileOperateType.GetInfor;
            compressfield = false;
            replacefield = false;
            encryptionfield = false;
            callBackIDfield = 0;
            // UserName, Parameter and ExecuteFileName start as empty strings. FilePathSrc,
            // FilePathDest, UUID and MAC are never set here and stay null, so code reading those
            // four must allow for null.
            userNamefield = string.Empty;
            deletefield = false;
            accessSetFlagfield = false;
            // This line assigns through the OSType property instead of the field. The setter only
            // stores the value, so the effect is the same as assigning oSTypefield directly.
            this.OSType = FileOSType.None;
            // Both access values start at 0 and AccessSetFlag starts false, so a new request
            // carries no access-right settings.
            accessValuefield1 = 0;
            accessValuefield2 = 0;
            dataBytefield = new Byte[0];
            samenamedeletefield = false;
            unZipfield = false;
            executefield = false;
            parameterfield = string.Empty;
            executefilefield = string.Empty;
        }

    }

    /// <summary>
    /// ファイル情報
    /// </summary>
    public class FileInfor
    {
        /// <summary>
        /// UpdateTime is kept as text rather than a DateTime, so comparing or sorting times
        /// requires parsing by the caller.
        /// </summary>
        private string updatetimefield;
        /// <summary>
        /// Size is an unsigned 64-bit count, so it is never negative and holds values far beyond
        /// the range of an int.
        /// </summary>
        private UInt64 sizefield;
        private string pathfield;
        private string namefield;
        /// <summary>
        /// FileInfor has no constructor, so every field starts at its default: the strings are
        /// null, Size is 0 and FileType holds its type's default value.
        /// </summary>
        private FileType filetype;

        /// <summary>
        /// 更新状態
        /// </summary>
        public string UpdateTime { get { return updatetimefield; } set { updatetimefield = value; } }
        /// <summary>
        /// サイズ
        /// </summary>
        public UInt64 Size { get { return sizefield; } set { sizefield = value; } }
        /// <summary>
        /// パス
        /// </summary>
        public string Path { get { return pathfield; } set { pathfield = value; } }
        /// <summary>
        /// ファイル名
        /// </summary>
        public string Name { get { return namefield; } set { namefield = value; } }
        /// <summary>
        /// 映像ファイル、一時ファイルなどの識別
        /// </summary>
        public FileType FileType { get { return filetype; } set { filetype = value; } }

    }
}
