namespace Caltetix.Dpm.Model
{
    /// <summary>パーティション情報インターフェイスを定義します。</summary>
    public interface IPartitionInfo
    {
        /// <summary>パーティションナンバーを取得または設定します。 </summary>
        int PartNum { get; set; }

        /// <summary>ディスクナンバーを取得または設定します。 </summary>
        int DiskNum { get; set; }
        /// <summary>ディスクタイプを取得または設定します。 </summary>
        DiskType DiskType { get; set; }

        /// <summary>パーティションタイプを取得または設定します。 </summary>
        PartType PartType { get; set; }

        /// <summary>ファイルシステムを取得または設定します。 </summary>
        string PartFileSystem { get; set; }

        /// <summary>パーティションサイズを取得または設定します。 </summary>
        string PartSize { get; set; }

        /// <summary>パーティション状態を取得または設定します。 </summary>
        string PartStatus { get; set; }
        /// <summary>パーティション隠しフラグを取得または設定します。 </summary>
        bool HideFlag { get; set; }
    }
}
