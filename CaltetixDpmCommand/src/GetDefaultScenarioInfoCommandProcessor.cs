/*
 * Fetches the default scenario settings. Pack sends only the base header, a single int and the end
 * marker. On success, UnPack fills a factory-created IScenarioInfo through the shared object
 * protocol. It then overrides several of its fields before storing it on the command as
 * RecScenarioInfo.
 */
using Caltetix.Dpm.Communication;
using Caltetix.Dpm.Model;


namespace Caltetix.Dpm.Command
{
    public class GetDefaultScenarioInfoCommandProcessor : WinlinuxCommandProcessor
    {
        public GetDefaultScenarioInfoCommandProcessor(GetDefaultScenarioInfoCommand command)
        {
            Command = command;
        }

        protected override void Pack(Communication.IConnection connect)
        {
            DpmLog.Trace.Info(ResourceMessages.GetMessageFromResource(ResourceMessages.ENTER));

            lock (connect)
            {
                base.Pack(connect);//'ｺﾓﾝﾄﾞによってはﾌｯｸSIDを送信しないのでここで
                connect.WriteInt(0);//0固定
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

                if (isSucceed)
                {
                    IScenarioInfo scenarioInfo = (IScenarioInfo)ResourceFactory.CreateObject(typeof(IScenarioInfo));
                    // The shared protocol reads the whole scenario layout from the connection. It
                    // runs inside this lock, so no other code that locks the connection can read
                    // in between.
                    WinlinuxObjectBaseProtocol.ObjectReceiveProtocol(scenarioInfo, connect, Command);
                    // These assignments run after the read, so they replace whatever the server
                    // sent. AP and hotfix are set to update at once, AP, hotfix and backup get
                    // Mode 2, and FullSectorOption becomes 0.
                    scenarioInfo.ApInfo.UpdateAtOnce = true;
                    scenarioInfo.HotfixInfo.UpdateAtOnce = true;
                    scenarioInfo.ApInfo.Mode = 2;
                    scenarioInfo.HotfixInfo.Mode = 2;
                    scenarioInfo.BackupInfo.Mode = 2;
                    scenarioInfo.BackupInfo.FullSectorOption = 0;
                    ((GetDefaultScenarioInfoCommand)Command).RecScenarioInfo = scenarioInfo;
                }
            }
            DpmLog.Trace.Info(ResourceMessages.GetMessageFromResource(ResourceMessages.LEAVE));

            return isSucceed;
        }
    }
}
