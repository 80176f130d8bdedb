/*
 * Sends a full detail-settings change to the management server. The message covers server identity
 * and folders, twelve scenario timeouts, Wake-on-LAN values, the DHCP flags and the automatic OS
 * deployment options. Pack writes every field after base.Pack while holding a lock on the
 * connection, and finishes with WriteSerialEnd. UnPack takes the status from base.UnPack and then
 * reads a trailing string list. GetJSOXEvent supplies the audit event. The field order is the wire
 * format, so adding, removing or moving a field changes what the reader on the other side sees.
 */
using Caltetix.Dpm.Communication;
using Caltetix.Dpm.Model;
using System;
using System.Linq;

namespace Caltetix.Dpm.Command
{
    public class SetDetailSetCommandProcessor : WinlinuxCommandProcessor
    {
        public SetDetailSetCommandProcessor(SetDetailSetCommand command)
        {
            Command = command;
        }

        protected override void Pack(IConnection connect)
        {
            DpmLog.Trace.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.ENTER));
            // A null SendDetailSetInfo is only reported through CheckParamWarnLog. The code below
            // uses it, and its ServerInfo, ScenarioTimeout, WakeOnLanInfo and AutoOsDeployment
            // parts, without further checks, so all of them must be set before Pack runs.
            if ((Command as SetDetailSetCommand).SendDetailSetInfo == null)
                CheckParamWarnLog(ResourceMessages.DETAILSETINFO_NULL);
            // Locking the connection keeps the base output and every field below in one unbroken
            // sequence for any other code that locks the same connection object.
            lock (connect)
            {
                base.Pack(connect);
                IDetailSetInfo detailSetInfo = (Command as SetDetailSetCommand).SendDetailSetInfo;
                IDpmServerInfo serverInfo = detailSetInfo.ServerInfo;
                ScenarioTimeout scenarioInfo = detailSetInfo.ScenarioTimeout;
                WakeOnLanInfo wolInfo = detailSetInfo.WakeOnLanInfo;
                AutoOSDeployment AutoOSDeployment = detailSetInfo.AutoOsDeployment;

                connect.WriteInt(serverInfo.LicenseCount);

                connect.WriteString(serverInfo.ServerName, Command.IsOldApi);
                DpmLog.Trace.Info(String.Format(ResourceMessages.GetMessageFromResource(ResourceMessages.SERVERNAME), serverInfo.ServerName));
                // Arrays go out with their count first. With two addresses the stream holds 2,
                // then both strings, and then IPAddressSelect.
                int IPAddressCnt = serverInfo.IPAddress.Length;
                connect.WriteInt(IPAddressCnt);
                for (int i = 0; i < IPAddressCnt; i++)
                {
                    connect.WriteString(serverInfo.IPAddress[i], Command.IsOldApi);
                }
                connect.WriteString(serverInfo.IPAddressSelect, Command.IsOldApi);
                connect.WriteString(serverInfo.SubnetMask, Command.IsOldApi);
                connect.WriteString(serverInfo.PHOFolderPath, Command.IsOldApi);
                connect.WriteBoolean(serverInfo.OperateWithClientService);
                connect.WriteBoolean(serverInfo.AutoUpgrade);
                connect.WriteString(serverInfo.BKFolderPath, Command.IsOldApi);
                connect.WriteString(serverInfo.DefaultKernel_IA32, Command.IsOldApi);
                connect.WriteString(serverInfo.DefaultKernel_IPF, Command.IsOldApi);

                // The twelve scenario timeouts are plain ints in a fixed order, from HW through
                // InstallLinux.
                connect.WriteInt(scenarioInfo.HW);
                connect.WriteInt(scenarioInfo.MakePartition);
                connect.WriteInt(scenarioInfo.PartitionFormat);
                connect.WriteInt(scenarioInfo.Download);
                connect.WriteInt(scenarioInfo.PreparationInstall);
                connect.WriteInt(scenarioInfo.SetupTextMode);
                connect.WriteInt(scenarioInfo.ConvertFileSystem);
                connect.WriteInt(scenarioInfo.Grafical);
                connect.WriteInt(scenarioInfo.UpdateSystem);
                connect.WriteInt(scenarioInfo.SPHotfix);
                connect.WriteInt(scenarioInfo.InstallApplication);
                connect.WriteInt(scenarioInfo.InstallLinux);

                connect.WriteInt(wolInfo.MagicPacket);
                connect.WriteInt(wolInfo.WakeOnLan);
                connect.WriteInt(wolInfo.ExecCount);

                connect.WriteBoolean(detailSetInfo.DHCPServerless);
                // Place is reduced to one flag: it is true only for DHCPPlaceKind.Port and false
                // for every other kind.
                if (detailSetInfo.Place == DHCPPlaceKind.Port)
                    connect.WriteBoolean(true);
                else
                    connect.WriteBoolean(false);
                if (scenarioInfo.ErrorStop)
                    connect.WriteBoolean(true);
                else
                    connect.WriteBoolean(false);
                connect.WriteBoolean(AutoOSDeployment.Enable);
                connect.WriteInt(AutoOSDeployment.ConcurrencyNumbers);
                connect.WriteInt(AutoOSDeployment.WaitingTimeout);
                connect.WriteString(AutoOSDeployment.GroupName, Command.IsOldApi);
                connect.WriteString(AutoOSDeployment.DeployOSId, Command.IsOldApi);
                connect.WriteString(AutoOSDeployment.DeployOSName, Command.IsOldApi);
                connect.WriteString(AutoOSDeployment.ScenarioName, Command.IsOldApi);
                connect.WriteString(AutoOSDeployment.OSType, Command.IsOldApi);
                // Each password goes out as a Salt string followed by a Pw string.
                // DeploymentUserPassword below uses the same pair layout.
                connect.WriteString(AutoOSDeployment.OSPassword.Salt, Command.IsOldApi);
                connect.WriteString(AutoOSDeployment.OSPassword.Pw, Command.IsOldApi);
                // ModelNamePattern is also written with its count first. An empty list writes 0
                // and no strings, and the list itself must not be null.
                connect.WriteInt(AutoOSDeployment.ModelNamePattern.Count);
                AutoOSDeployment.ModelNamePattern.ForEach(pattern => connect.WriteString(pattern, Command.IsOldApi));
                connect.WriteString(AutoOSDeployment.DeploymentUserPassword.Salt, Command.IsOldApi);
                connect.WriteString(AutoOSDeployment.DeploymentUserPassword.Pw, Command.IsOldApi);
                connect.WriteInt(AutoOSDeployment.Protocol);
                connect.WriteInt(AutoOSDeployment.Port);

                // WriteSerialEnd closes the field sequence, so it must stay after the last field
                // write.
                connect.WriteSerialEnd();
            }
            DpmLog.Trace.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.LEAVE));
        }

        protected override bool UnPack(IConnection connect)
        {
            DpmLog.Trace.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.ENTER));
            bool CmdResult = false;
            lock (connect)
            {
                // The command result comes only from base.UnPack. The count and strings that
                // follow are read and thrown away, so the reply is fully consumed before the lock
                // is released.
                CmdResult = base.UnPack(connect);
                //recieve nothing
                int listCount = connect.ReadPositiveInt();
                for (int i = 0; i < listCount; i++)
                {
                    connect.ReadString(Command.IsOldApi);
                }
            }
            DpmLog.Trace.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.LEAVE));
            return CmdResult;
        }

        /// <summary>
        /// Builds the audit event for a detail-settings update. It takes no data from the command.
        /// </summary>
        protected override JSOXEvent GetJSOXEvent()
        {
            return JSOXLog.UpdateDetailSet();
        }
    }
}
