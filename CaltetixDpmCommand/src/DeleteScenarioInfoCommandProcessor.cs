/*
 * Deletes one named scenario within a group. Pack writes the base header, the int 2, the group ID
 * parsed to an int, the scenario name and a serial end marker, all inside the connection lock, and
 * logs each value. UnPack reads only the base reply. GetJSOXEvent records the same scenario name
 * and group ID that were sent, so the audit entry matches the request.
 */
using Caltetix.Dpm.Communication;
using Caltetix.Dpm.Model;
namespace Caltetix.Dpm.Command
{
    /// <summary>
    /// Class of process for deleting Scenario Information.
    /// </summary>
    public class DeleteScenarioInfoCommandProcessor : WinlinuxCommandProcessor
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="command">OperationCommand object that is referred to process.</param>
        public DeleteScenarioInfoCommandProcessor(DeleteScenarioInfoCommand command)
        {
            this.Command = command;
        }

        /// <summary>
        /// Send message
        /// </summary>
        /// <param name="connect">connection</param>
        protected override void Pack(IConnection connect)
        {
            DpmLog.Trace.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.ENTER));
            lock (connect)
            {
                base.Pack(connect);
                // The constant 2 is the first payload item, ahead of the group ID; the order of
                // these writes is the message layout and must not change.
                connect.WriteInt(2);
                // A group ID of "7" is written as 7. int.Parse throws on null, empty or
                // non-numeric text, and by then the base header has already been written.
                connect.WriteInt(int.Parse(((DeleteScenarioInfoCommand)this.Command).SendGroupId));
                DpmLog.Trace.Info(string.Format(ResourceMessages.GetMessageFromResource(ResourceMessages.GROUPID), ((DeleteScenarioInfoCommand)this.Command).SendGroupId));
                // The scenario name's format follows IsOldApi, like the other strings written by
                // these processors.
                connect.WriteString(((DeleteScenarioInfoCommand)this.Command).SendScenarioName, this.Command.IsOldApi);
                DpmLog.Trace.Info(string.Format(ResourceMessages.GetMessageFromResource(ResourceMessages.SCENARIONAME), ((DeleteScenarioInfoCommand)this.Command).SendScenarioName));
                connect.WriteSerialEnd();
            }
            DpmLog.Trace.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.LEAVE));
        }

        /// <summary>
        /// Receive message from server
        /// </summary>
        /// <param name="connect">connection</param>
        /// <returns>true means success</returns>
        protected override bool UnPack(IConnection connect)
        {
            DpmLog.Trace.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.ENTER));
            bool result = false;
            lock (connect)
            {
                result = base.UnPack(connect);
            }

            DpmLog.Trace.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.LEAVE));
            return result;
        }

        /// <summary>
        /// Make JSOX information.
        /// </summary>
        /// <returns>JSOX information.</returns>
        protected override JSOXEvent GetJSOXEvent()
        {
            return JSOXLog.DeleteScenario(((DeleteScenarioInfoCommand)this.Command).SendScenarioName, ((DeleteScenarioInfoCommand)this.Command).SendGroupId);
        }
    }
}
