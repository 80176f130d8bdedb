/*
 * Per-API-instance context: the session ID, the user name and kind, and flags. It turns the user
 * kind into the permission bit an operation's mask is compared with, and reports whether any
 * session holds the shared DataManager lock.
 */

using Caltetix.Dpm.Model;
namespace Caltetix.Dpm.Business
{
    /// <summary>
    /// DpmAPIのコンテキスト情報
    /// </summary>
    internal class APIContext
    {
        public APIContext(string id)
        {
            Id = id;
            // New contexts start as Builtin; Builtin is not one of the switch cases below, so
            // CurrentPermissions gives Unknown until UserKind is set.
            UserKind = Authoritykind.Builtin;
        }

        /// <summary>
        /// DpmAPI実行用のセッションID
        /// </summary>
        public string Id { get; set; }

        public string UserName { get; set; }

        /// <summary>
        /// ログインユーザの権限
        /// </summary>
        public Authoritykind UserKind { get; set; }

        /// <summary>
        /// Reads the shared LockedId and does not compare it with Id, so this is true when any
        /// session holds the lock, not only this one.
        /// </summary>
        public bool IsGetLock { get { return false == string.IsNullOrEmpty(DataManager.Data.LockedId); } }

        public bool AutoGet { get; set; }

        /// <summary>
        /// 操作権限
        /// </summary>
        public int CurrentPermissions
        {
            get
            {
                // Each user kind maps to exactly one bit: Administrator 4, PowerUser 8, Observer
                // 16 (Readonly). Any other kind gives Unknown, 0, which shares no bit with any
                // mask.
                switch (UserKind)
                {
                    case Authoritykind.Administrator:
                        return Permissions.Administrator;
                    case Authoritykind.PowerUser:
                        return Permissions.PowerUser;
                    case Authoritykind.Observer:
                        return Permissions.Readonly;
                    default:
                        return Permissions.Unknown;
                }
            }
        }

        public bool IsWebConsoleRequest { get; set; }
    }
}
