/*
 * Closes the connection kept for a manager through ConnectionManager, without sending any command
 * to the agent.
 */
using Caltetix.Dpm.Communication;
using Caltetix.Dpm.Model;

namespace Caltetix.Dpm.Command
{
    public class ConnectionCloseCommandProcessor : WinlinuxCommandProcessor
    {
        public ConnectionCloseCommandProcessor(ConnectionCloseCommand connectCloseCommand) : base()
        {
            this.Command = connectCloseCommand;
        }

        public override void Execute()
        {
            DpmLog.Trace.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.ENTER));

            // All the work is this one call, keyed by the command's ManagerInfo.
            ConnectionManager.CloseConnection(this.Command.ManagerInfo);
            
            DpmLog.Trace.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.LEAVE));
        }

    }
}
