/*
 * Fetches, for one computer group, a list of scenario names, a total count and a list of computer
 * names. Pack sends the group id as an integer, the reflect sign converted from its enum to a
 * boolean, the scenario name, SendNum and SendCount. UnPack reads two counted string lists with
 * AllCount between them. The reply must be read in exactly that order, because the lists carry no
 * tags. Everything is done under a lock on the shared connection.
 */
using System;
using System.Collections.Generic;
using Caltetix.Dpm.Communication;

namespace Caltetix.Dpm.Command
{
    public class GetSNROfCMPGrpCommandProcessor : WinlinuxCommandProcessor
    {
        public GetSNROfCMPGrpCommandProcessor(GetSNROfCMPGrpCommand GetSNROfCMPGrpCommand)
        {
            Command = GetSNROfCMPGrpCommand;
        }

        protected override void Pack(Caltetix.Dpm.Communication.IConnection connect)
        {
            DpmLog.Trace.Info(Caltetix.Dpm.Model.ResourceMessages.GetMessageFromResource(Caltetix.Dpm.Model.ResourceMessages.ENTER));
            GetSNROfCMPGrpCommand IGetSNROfCMPGrpCommand;
            lock (connect)
            {
                base.Pack(connect);

                IGetSNROfCMPGrpCommand = (this.Command as GetSNROfCMPGrpCommand);
                // SendGroupId goes through Convert.ToInt32, so it must hold a value convertible to
                // an integer.
                connect.WriteInt(System.Convert.ToInt32(IGetSNROfCMPGrpCommand.SendGroupId));


                // The wire carries a boolean, not the enum; getReflectSignByEnum maps one to the
                // other.
                connect.WriteBoolean(Caltetix.Dpm.Model.DataAccessHelper.getReflectSignByEnum(IGetSNROfCMPGrpCommand.ReflectSign));

                connect.WriteString(IGetSNROfCMPGrpCommand.ScenarioName, Command.IsOldApi);
                connect.WriteInt(IGetSNROfCMPGrpCommand.SendNum);
                connect.WriteInt(IGetSNROfCMPGrpCommand.SendCount);
                connect.WriteSerialEnd();
            }
            DpmLog.Trace.Info(Caltetix.Dpm.Model.ResourceMessages.GetMessageFromResource(Caltetix.Dpm.Model.ResourceMessages.LEAVE));
        }

        protected override bool UnPack(IConnection connect)
        {
            DpmLog.Trace.Info(Caltetix.Dpm.Model.ResourceMessages.GetMessageFromResource(Caltetix.Dpm.Model.ResourceMessages.ENTER));

            Boolean isSucceed = false;

            lock (connect)
            {
                isSucceed = base.UnPack(connect);

                // The reply is read in full whether or not base.UnPack succeeded.
                int listCount = connect.ReadInt();

                DpmLog.Trace.Debug(String.Format(Caltetix.Dpm.Model.ResourceMessages.GetMessageFromResource(Caltetix.Dpm.Model.ResourceMessages.COUNT), listCount));

                List<string> recSNR = new List<string>();

                for (int iindex = 0; iindex < listCount; iindex++)
                {
                    recSNR.Add(connect.ReadString(this.Command.IsOldApi));
                }

                (this.Command as GetSNROfCMPGrpCommand).ScenarioNameList = recSNR;

                List<string> recSN = new List<string>();
                (this.Command as GetSNROfCMPGrpCommand).AllCount = connect.ReadInt();
                listCount = connect.ReadInt();
                DpmLog.Trace.Debug(String.Format(Caltetix.Dpm.Model.ResourceMessages.GetMessageFromResource(Caltetix.Dpm.Model.ResourceMessages.COUNT), listCount));

                for (int iindex = 0; iindex < listCount; iindex++)
                {
                    recSN.Add(connect.ReadString(this.Command.IsOldApi));
                }

                (this.Command as GetSNROfCMPGrpCommand).ComputerNameList = recSN;
            }

            DpmLog.Trace.Info(Caltetix.Dpm.Model.ResourceMessages.GetMessageFromResource(Caltetix.Dpm.Model.ResourceMessages.LEAVE));
            return isSucceed;
        }
    }
}
