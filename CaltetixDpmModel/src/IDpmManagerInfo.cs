using System;

namespace Caltetix.Dpm.Model
{
    /// <summary>マネージャIDを定義します。</summary>
    public interface IDpmManagerInfo
    {
        /// <summary>基本OSを取得または設定します。</summary>
        DpmOSKind DpmOSType { get; set; }
        /// <summary>マネジャータイプを取得または設定します。</summary>
        DpmKind DpmType { get; set; }
        /// <summary>マネジャーIDを取得または設定します。</summary>
        string ID { get; set; }
        /// <summary>マネージャIPを取得または設定します。</summary>
        string IP { get; set; }
        /// <summary>マネージャ名を取得または設定します。</summary>
        string Name { get; set; }
        /// <summary>マネージャーパスワードを取得または設定します。</summary>
        string Password { get; set; }
        /// <summary>マネージャーポートを取得または設定します。</summary>
        Int32 Port { get; set; }
        /// <summary>マネージャーユーザ名を取得または設定します。</summary>
        String User { get; set; }
        /// <summary>マネージャーのタイムアウトを取得または設定します。</summary>
        Int32 TimeOut { get; set; }
    }
}
