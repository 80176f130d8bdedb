
namespace Caltetix.Dpm.Model
{
    /// <summary>
    /// 権限を定義します。
    /// </summary>
    public enum Authoritykind
    {
        /// <summary>
        /// 取得失敗
        /// </summary>
        Unknown = 0,
        /// <summary>
        /// 参照
        /// </summary>
        ReadOnly = 1,
        /// <summary>
        /// 実行
        /// </summary>
        PowerUser = 3,
        /// <summary>
        /// 設定
        /// </summary>
        Administrator = 7,
        /// <summary>None (Unknown)</summary>
        NONE = Unknown,
        /// <summary>Guest (Unknown)</summary>
        Guest = Unknown,
        /// <summary>Observer (ReadOnly)</summary>
        Observer = ReadOnly,
        /// <summary>Operator (ReadOnly)</summary>
        Operator = ReadOnly,
        /// <summary>Normal user (ReadOnly)</summary>
        Normal = ReadOnly,
        /// <summary>Server administrator (PowerUser)</summary>
        ServerAdmin = PowerUser,
        /// <summary>Monitor and operate (PowerUser)</summary>
        MonitorOperate = PowerUser,
        /// <summary>Operation (PowerUser)</summary>
        Ope = PowerUser,
        /// <summary>Manage (PowerUser)</summary>
        Manage = PowerUser,
        /// <summary>Administrator</summary>
        Admin = Administrator,
        /// <summary>Full access (Administrator)</summary>
        FullAccess = Administrator,
        /// <summary>System administrator (Administrator)</summary>
        SystemAdmin = Administrator,
        /// <summary>Built-in account</summary>
        Builtin = 15,
        /// <summary>General user (ReadOnly)</summary>
        User = ReadOnly,
        /// <summary>Account of this product (not LDAP)</summary>
        DPM = 32
    }
}
