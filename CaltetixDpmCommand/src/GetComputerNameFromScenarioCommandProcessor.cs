/*
 * Fetches the names of the computers tied to a scenario named in the request. Pack warns if the
 * name is null or empty, then writes the base header, the name and the end marker under the
 * connection lock. UnPack reads a count and that many name strings into an array, sets it on the
 * command, and returns the status the base read.
 */
using Caltetix.Dpm.Communication;
using Caltetix.Dpm.Model;

namespace Caltetix.Dpm.Command
{
    public class GetComputerNameFromScenarioCommandProcessor : WinlinuxCommandProcessor
    {
        public GetComputerNameFromScenarioCommandProcessor(GetComputerNameFromScenarioCommand command)
        {
            Command = command;
        }

        protected override void Pack(Communication.IConnection connect)
        {
            DpmLog.Trace.Info(ResourceMessages.GetMessageFromResource(ResourceMessages.ENTER));
			string sendScenarioName=((GetComputerNameFromScenarioCommand)Command).SendScenarioName;
			if(string.IsNullOrEmpty(sendScenarioName))
			{
				CheckParamWarnLog(ResourceMessages.SCENARIONAME_NULLOREMPTY);
			}
			lock (connect)
			{
				base.Pack(connect);//'ｺﾓﾝﾄﾞによってはﾌｯｸSIDを送信しないのでここで
				connect.WriteString(sendScenarioName, Command.IsOldApi);
				DpmLog.Trace.Info(string.Format(ResourceMessages.GetMessageFromResource(ResourceMessages.SCENARIONAME),sendScenarioName));
				connect.WriteSerialEnd();
			}
			DpmLog.Trace.Info(ResourceMessages.GetMessageFromResource(ResourceMessages.LEAVE));
        }

        protected override bool UnPack(IConnection connect)
        {
            DpmLog.Trace.Info(ResourceMessages.GetMessageFromResource(ResourceMessages.ENTER));
            bool isSucceed = false;
            lock (connect)
            {
                isSucceed = base.UnPack(connect);

                // The count and the names are read whatever value isSucceed holds, so
                // RecComputerNames is set even when the base reports failure.
                int intRecordNum = connect.ReadPositiveInt();
				DpmLog.Trace.Debug(string.Format(ResourceMessages.GetMessageFromResource(ResourceMessages.COMPUTERCOUNT),intRecordNum));
                // A count of 0 gives an empty array, and the loop body never runs.
                string[] recComputerName = new string[intRecordNum];
                for (int i = 0; i < intRecordNum; i++)
                {
                    recComputerName[i] = connect.ReadString(Command.IsOldApi);
					DpmLog.Trace.Info(string.Format(ResourceMessages.GetMessageFromResource(ResourceMessages.COMPUTERNAME),recComputerName[i]));
                }
				((GetComputerNameFromScenarioCommand)Command).RecComputerNames = recComputerName;
            }
            DpmLog.Trace.Info(ResourceMessages.GetMessageFromResource(ResourceMessages.LEAVE));

            return isSucceed;
        }    
    }
}
