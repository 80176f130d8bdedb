using System.Collections.Generic;

namespace Caltetix.Dpm.Model
{
    ///<summary>コンピュータ情報インタフェイスを定義します。</summary>
    public interface IComputerFileInfo
    {
        ///<summary>ユニークDを取得または設定します。</summary>
        string UUID { get; set; }
        /// <summary>
        /// MACアドレスを取得または設定します。
        /// </summary>
        string MAC { get; set; }
        /// <summary>
        /// フルのパスを取得または設定します。
        /// </summary>
        List<FileInfor> FileInfoList { get; set; }
        /// <summary>
        /// ファイル転送先フルパスを取得または設定します。
        /// </summary>
        string FilePathDest { get; set; }
        /// <summary>
        /// ファイル転送もとフルパスを取得または設定します。
        /// </summary>
        string FilePathSrc { get; set; }
        /// <summary>
        /// ファイル転送操作タイプを取得または設定します。
        /// </summary>
        FileOperateType OperateType { get; set; }
        ///<summary>総数を取得または設定します。</summary>        
        int CountAll { get; set; }
        ///<summary>カレントファイル番号を取得または設定します。</summary>
        int CountPage { get; set; }
        /// <summary>圧縮するかどうか取得または設定します。</summary>
        bool Compress { get; set; }
        /// <summary>解凍するかどうか取得または設定します。</summary>
        bool UnZip { get; set; }
        /// <summary>パラメータを取得または設定します。</summary>  
        string Parameter { get; set; }
        /// <summary>実行ファイル名を取得または設定します。</summary> 
        string ExecuteFileName { get; set; }
        /// <summary>実行するかどうかを取得または設定します</summary> 
        bool Execute { get; set; }
        /// <summary>上書きするかどうかを取得または設定します</summary> 
        bool Replace { get; set; }
        /// <summary>暗号化するかどうかを取得または設定します</summary> 
        bool Encryption { get; set; }
        /// <summary>コールバックIDを取得または設定します</summary> 
        int CallBackID { get; set; }
        /// <summary>ユーザ名を取得または設定します</summary> 
        string UserName { get; set; }
        /// <summary>削除するかどうかを取得または設定します。</summary>
        bool Delete { get; set; }
        /// <summary>複製があれば、削除するかどうかを取得または設定します。</summary>
        bool SameNameDelete { get; set; }
        /// <summary>権限を変更するかどうかを取得または設定します</summary> 
        bool AccessSetFlag { get; set; }
        /// <summary>対象OSタイプを取得または設定します。</summary> 
        FileOSType OSType { get; set; }
        /// <summary>アクセス属性値を取得または設定します。</summary> 
        int AccessValue1 { get; set; }
        /// <summary>アクセス属性値を取得または設定します。</summary> 
        int AccessValue2 { get; set; }
        /// <summary>取得データを設定します</summary>
        byte[] DataByte { get; set; }
    }
}
