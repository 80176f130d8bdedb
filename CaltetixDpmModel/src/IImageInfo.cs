namespace Caltetix.Dpm.Model
{
    /// <summary>イメージインタフェイス情報を定義します。</summary>
    public interface IImageInfo
    {
        /// <summary>
        /// イメージ名を取得または設定します。
        /// </summary>
        string Name { get; set; }
        /// <summary>
        /// 説明を取得または設定します。
        /// </summary>
        string Description { get; set; }
        /// <summary>
        /// 作成日時を取得または設定します。
        /// </summary>
        string CreateDateTime { get; set; }
        /// <summary>
        /// イメージタイプを取得または設定します。
        /// </summary>
        ImageKind ImageType { get; set; }
        /// <summary>
        /// バックアップイメージ情報を取得または設定します。
        /// </summary>
        BackupImageInfo BackupImage { get; set; }
        /// <summary>
        ///  パッケージイメージ情報を取得または設定します。
        /// </summary>
        PackageImageInfo PackageImage { get; set; }
        /// <summary>
        /// バックアップイメージの種別を取得または設定します。
        /// </summary>
        int BackupImageType { get; set; }
    }
}
