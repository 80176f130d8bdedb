/*
 * Sends a ConnectionCloseCommand to the server, and any of the three user kinds may run it. Its
 * CheckConnecntionStatus override writes a debug message and then calls SetOccurSockError.
 */
using Caltetix.Dpm.Model;
using Caltetix.Dpm.Command;

namespace Caltetix.Dpm.Business
{
    /// <summary>
    /// UnInitializeOperation
    /// </summary>
    internal class UnInitializeOperation : Operation
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public UnInitializeOperation()
        {
            ExecutePermissions
                = Permissions.Administrator
                | Permissions.PowerUser
                | Permissions.Readonly
                ;
        }

        /// <summary>
        /// Worker method
        /// </summary>
        protected override void Do()
        {
            ConnectionCloseCommand cmd = new ConnectionCloseCommand();
            cmd.ManagerInfo = this.ManagerInfo;

            ProtocolProcessor.SendCommand(cmd);
        }

        /// <summary>
        /// Unlike the connection-status check, which only logs, this override also calls
        /// SetOccurSockError after its debug message.
        /// </summary>
        protected override void CheckConnecntionStatus()
        {
            DpmLog.Error.DebugFormat("{0}.CheckConnecntionStatus() is execute.", OperationName);

            SetOccurSockError();
        }
    }
}
