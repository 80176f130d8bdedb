using System;

namespace Caltetix.Dpm.Model
{
    /// <summary>ログ情報インタフェイスを定義します。</summary>
    public  interface ILogOnUserInfo
    {
        /// <summary>管理者IDを定義します。</summary>
        string ID{ get;set;}
        /// <summary>ログイン対象IPを定義します。</summary>
        string LogOnIP { get;set;}
        /// <summary>ログイン時間を定義します。</summary>
        DateTime LogOnTime { get; set; }
        /// <summary>DPMセッションIDを定義します。</summary>
        object Session { get; set; }
        /// <summary>ユーザ名を定義します。</summary>
        string UserName { get; set; }
        /// <summary>isLdap。</summary>
        bool IsLdap { get; set; }
        /// <summary>ユーザパスワードを定義します</summary>
        string UserPwd { get; set; }
        /// <summary>権限情報を定義します</summary>
        Authoritykind Authority { get; set; }
    }
}
