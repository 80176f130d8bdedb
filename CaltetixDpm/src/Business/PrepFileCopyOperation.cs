/*
 * Prepares a file copy to one computer. It sends the computer's MAC address and UUID, an
 * administrator password, the raw file bytes and an OS type number in a PrepFileCopyCommand.
 * Unlike the group operations here, it needs only the ExecuteSNRGroup permission, though the
 * update-privilege flag is still set. Nothing is read back from the command.
 */
using System.Linq;
using Caltetix.Dpm.Command;
using Caltetix.Dpm.Model;

namespace Caltetix.Dpm.Business
{
    /// <summary>
    /// [Business]  Operation to PrepFileCopyOperation.
    /// </summary>
    internal class PrepFileCopyOperation : Operation
    {
        #region Constructors

        /// <summary>
        ///  Constructor of PrepFileCopyOperation.
        /// </summary>
        /// <param name="MAC">machine's mac address.</param>
        /// <param name="uuid">machine's uuid.</param>
        /// <param name="adminpwd">adminpwd.</param>
        /// <param name="filedata">file data.</param>
        /// <param name="type">OS type.</param>
        public PrepFileCopyOperation(string MAC, string uuid, string adminpwd, byte[] filedata, int type)
        {
            this.IsRequireUpdatePrivilege = true;
            // for target Management.
            this.ExecutePermissions = (int)Operator.ExecuteSNRGroup;
            this.Mac = MAC;
            this.uuid = uuid;
            // The array reference is stored, not copied. Changes to the caller's array before Do
            // runs alter what is sent.
            this.Filedata = filedata;
            this.adminpwd = adminpwd;
            // type is forwarded as an int without any check of its value.
            this.type = type;
        }

        #endregion

        #region Override method

        /// <summary>
        ///  Overriden from Operation::Do()
        /// </summary>
        protected override void Do()
        {
            PrepFileCopyCommand command = new PrepFileCopyCommand();
            command.ManagerInfo = this.ManagerInfo;
            command.Adminpwd = this.adminpwd;
            command.Filedata = this.Filedata;
            command.Ostype = this.type;
            command.Uuid = this.uuid;
            command.Mac = this.Mac;
            // The reply carries nothing this class keeps.
            ProtocolProcessor.SendCommand(command);
        }


        #endregion

        #region Private data fields

        /// <summary>
        ///  Computer mac address.
        /// </summary>
        private string Mac;
        /// <summary>
        ///  file data.
        /// </summary>
        private byte[] Filedata;
        /// <summary>
        ///  admin pwd.
        /// </summary>
        private string adminpwd;
        /// <summary>
        ///  uuid.
        /// </summary>
        private string uuid;
        /// <summary>
        ///  OS type.
        /// </summary>
        private int type;


        #endregion
    }
}
