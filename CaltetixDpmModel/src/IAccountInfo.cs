namespace Caltetix.Dpm.Model
{
    /// <summary>アカウント情報を定義します。</summary>
    public interface IAccountInfo
    {
        /// <summary>管理者IDを取得または設定します。</summary>
        string ID { get; set; }
        /// <summary>管理者パスワードを取得または設定します。</summary>
        string Password { get; set; }
        /// <summary>管理者ユーザ名を取得または設定します。</summary>
        string UserName { get; set; }
        /// <summary>管理者権限を取得または設定します。</summary>
        Authoritykind Authority { get; set; }
        /// <summary>管理者説明を取得または設定します。</summary>
        string Description { get; set; }
        /// <summary>予約されたユーザーを取得または設定します。</summary>
        bool IsBuiltinUser { get; set; }
        /// <summary>Is Ldapアウントを取得または設定します。</summary>
        bool IsLdap { get; set; }
    }
}
