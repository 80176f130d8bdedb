/*
 * Asks the server whether the connection is active and returns the answer as a bool. All three
 * user kinds may run it, and it overrides the CheckConnecntionStatus hook so that the hook only
 * writes a debug line.
 */
using Caltetix.Dpm.Model;
using Caltetix.Dpm.Command;


namespace Caltetix.Dpm.Business
{
    internal class CheckConnectionStatusOperation : Operation
    {
        bool _isActived = false;

        public override object Result
        {
            get { return _isActived; }
        }

        public CheckConnectionStatusOperation()
        {
            ExecutePermissions
                = Permissions.Administrator
                | Permissions.PowerUser
                | Permissions.Readonly
                ;
        }

        protected override void Do()
        {
            CheckConnectionStatusCommand cmd = new CheckConnectionStatusCommand();
            cmd.ManagerInfo = this.ManagerInfo;

            ProtocolProcessor.SendCommand(cmd);

            // The flag is copied from the command after the send; if SendCommand throws, Result
            // keeps its initial false.
            _isActived = cmd.IsActived;

            DpmLog.Trace.DebugFormat("Connection status:{0}.", _isActived ? "Actived" : "Un-actived");
        }

        /// <summary>
        /// Replaces the base behavior with only a debug message, written through the Error logger.
        /// </summary>
        protected override void CheckConnecntionStatus()
        {
            DpmLog.Error.DebugFormat("{0}.CheckConnecntionStatus() is execute.", OperationName);
        }
    }
}
