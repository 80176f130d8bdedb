using System;

namespace Caltetix.Dpm.Model
{
    /// <summary>サーバ情報インタフェイスを定義します。</summary>
    public interface IDpmServerInfo
    {
        /// <summary>ＩＰアドレスを取得または設定します。</summary>
        String[] IPAddress { get; set; }
        /// <summary>ＩＰアドレス選択を取得または設定します。</summary>
        String IPAddressSelect { get; set; }
        /// <summary>DBライセンス数を取得または設定します。</summary>
        Int32 LicenseCount { get; set; }
        /// <summary>ライアントサービスの操作を行うかどうかを取得または設定します。</summary>
        bool OperateWithClientService { get; set; }
        /// <summary>オンラインアップグレードを取得または設定します。</summary>
        bool AutoUpgrade { get; set; }
        /// <summary>サーバ名を取得または設定します。</summary>
        string ServerName { get; set; }
        /// <summary>バックアップフォルダパスを取得または設定します。</summary>
        string BKFolderPath { get; set; }
        /// <summary>配布フォルダパスを取得または設定します。</summary>
        string PHOFolderPath { get; set; }
        /// <summary>サブネットマスクを取得または設定します。</summary>
        string SubnetMask { get; set; }
        /// <summary>イメージファイル名 (*.bz2ext) を取得または設定します。</summary>
        string DefaultKernel_IA32 { get; set; }
        /// <summary>イメージファイル名 (*.bz2ext) を取得または設定します。</summary>
        string DefaultKernel_IPF { get; set; }
    }
}
