/*
 * Permission values are distinct bits, 4, 8 and 16, so operations combine them with | into an
 * ExecutePermissions mask, and APIContext maps each user kind to one of them.
 */
using Caltetix.Dpm.Model;

namespace Caltetix.Dpm.Business
{
    /// <summary>
    /// 権限
    /// </summary>
    internal class Permissions
    {
        public const int Unknown = 0;
        public const int Administrator = 4;
        public const int PowerUser = 8;
        public const int Readonly = 16;
        /// <summary>
        /// 4 | 8 | 16 = 28; Unknown, 0, shares no bit with this or any other mask.
        /// </summary>
        public const int AllUser = Administrator | PowerUser | Readonly;        
    }
}
