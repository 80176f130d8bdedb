/*
 * Reports whether the connection kept for a manager IP is live, by reading shared connection state
 * rather than exchanging any message with the agent.
 */
using Caltetix.Dpm.Communication;
using Caltetix.Dpm.Model;

namespace Caltetix.Dpm.Command
{
    public class CheckConnectionStatusCommandProcessor : WinlinuxCommandProcessor
    {

        public CheckConnectionStatusCommandProcessor(CheckConnectionStatusCommand checkConnectCommand): base()
        {
            this.Command = checkConnectCommand;
        }

        public override void Execute()
        {
            DpmLog.Trace.Info(ResourceMessages.GetMessageFromResource(ResourceMessages.ENTER));

            // Looks up the connection by the manager's IP in ConnectionManager's table. A
            // Hashtable indexer gives null for a missing key.
            Connection activeConnection = (Connection)ConnectionManager.WL_ConnectionHashTable[this.Command.ManagerInfo.IP];
            // No entry counts as not active. Otherwise IsActived mirrors the connection's
            // Connected value.
            if (activeConnection != null)
            {
                (this.Command as CheckConnectionStatusCommand).IsActived = activeConnection.Connected;
            }
            else
            {
                (this.Command as CheckConnectionStatusCommand).IsActived = false;
            }


            DpmLog.Trace.Info(ResourceMessages.GetMessageFromResource(ResourceMessages.LEAVE));
        }
    }

}
