/*
 * The names the operations give their ExecutePermissions masks, joined to the one bit set of
 * Permissions (Administrator 4, PowerUser 8, Readonly 16) that APIContext.CurrentPermissions maps
 * the user kinds to. As with the literal masks the operations use (28 for every user, 12 for
 * administrators and power users): reading is open to every user, writing, modifying and running
 * to administrators and power users. Setting guards the update lock (Lock and UnLock), which
 * LogOff of any user releases, so it holds every user.
 */
namespace Caltetix.Dpm.Business
{
    /// <summary>
    /// 操作権限
    /// </summary>
    internal enum Permission
    {
        GroupRead = Permissions.AllUser,
        GroupWrite = Permissions.Administrator | Permissions.PowerUser,
        GroupModify = Permissions.Administrator | Permissions.PowerUser,
        Setting = Permissions.AllUser
    }

    /// <summary>
    /// 実行権限の種類
    /// </summary>
    internal static class ExecutePermissionKind
    {
        public const int Interactive = Permissions.AllUser;
        public const int Update = Permissions.Administrator | Permissions.PowerUser;
        public const int Automatic = Permissions.Administrator | Permissions.PowerUser;
    }

    /// <summary>
    /// グループ単位の操作権限
    /// </summary>
    internal enum Operator
    {
        ReadDirectGroup = Permissions.AllUser,
        ReadGroup = Permissions.AllUser,
        ModifyDirectGroup = Permissions.Administrator | Permissions.PowerUser,
        ModifyGroup = Permissions.Administrator | Permissions.PowerUser,
        ExecuteSNRGroup = Permissions.Administrator | Permissions.PowerUser
    }
}
