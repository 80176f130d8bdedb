/*
 * Sends the package download configuration to the management server. The message holds a
 * count-prefixed list of package servers, each with its address, credentials, flags and
 * last-download status. After the list come the global schedule (used server, auto-download,
 * frequency, weekday, time) and the proxy address. Pack writes all of this after base.Pack under a
 * lock on the connection, and hands the weekday to WinlinuxObjectBaseProtocol.ObjectSendProtocol.
 * UnPack returns the base status after reading a trailing string list, and GetJSOXEvent supplies
 * the audit event.
 */
using Caltetix.Dpm.Communication;
using Caltetix.Dpm.Model;
using System;

namespace Caltetix.Dpm.Command
{
    public class SetDownloadOptionCommandProcessor
        : WinlinuxCommandProcessor
    {
        public SetDownloadOptionCommandProcessor(SetDownloadOptionCommand command)
        {
            Command = command;
        }

        protected override void Pack(IConnection connect)
        {
            DpmLog.Trace.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.ENTER));
            // A null SendDownloadSettingInfo only produces a warning. Its PackageServerList is
            // used right after, so both must be set before Pack runs.
            if ((Command as SetDownloadOptionCommand).SendDownloadSettingInfo == null)
                CheckParamWarnLog(ResourceMessages.DOWNLOADSETTINGINFO_NULL);
            lock (connect)
            {
                base.Pack(connect);
                DownloadSettingInfo downloadSettings = (Command as SetDownloadOptionCommand).SendDownloadSettingInfo;
                WeekDay weekDay = downloadSettings.Weekday;
                PackageServer[] packageServerList = downloadSettings.PackageServerList;
                // The count is written before the loop. With three servers the stream holds 3
                // followed by three ten-field records.
                int packageServerCount = packageServerList.Length;
                connect.WriteInt(packageServerCount);
                DpmLog.Trace.Info(String.Format(ResourceMessages.GetMessageFromResource(ResourceMessages.PACKAGESERVERCOUNT), packageServerCount));
                DpmLog.Trace.Info(ResourceMessages.GetMessageFromResource(ResourceMessages.SENDBEGIN));
                for (int i = 0; i < packageServerCount; i++)
                {
                    // Within each record the order is URL, port, ID, authorize flag, user,
                    // password, auto-download flag, proxy flag, last download time and last
                    // result. The reader depends on this order.
                    connect.WriteString(packageServerList[i].ServerURL, Command.IsOldApi);
                    DpmLog.Trace.Info(String.Format(ResourceMessages.GetMessageFromResource(ResourceMessages.PACKAGESERVERURL), packageServerList[i].ServerURL));
                    connect.WriteInt(packageServerList[i].Port);
                    DpmLog.Trace.Info(String.Format(ResourceMessages.GetMessageFromResource(ResourceMessages.SERVERPORT), packageServerList[i].Port));
                    connect.WriteString(packageServerList[i].ServerID, Command.IsOldApi);
                    DpmLog.Trace.Info(String.Format(ResourceMessages.GetMessageFromResource(ResourceMessages.PACKAGESERVERID), packageServerList[i].ServerID));
                    connect.WriteBoolean(packageServerList[i].Authorize);
                    connect.WriteString(packageServerList[i].User, Command.IsOldApi);
                    connect.WriteString(packageServerList[i].Password, Command.IsOldApi);
                    connect.WriteBoolean(packageServerList[i].AutoDownload);
                    connect.WriteBoolean(packageServerList[i].UseProxy);
                    connect.WriteString(packageServerList[i].LastDownloadTime, Command.IsOldApi);
                    connect.WriteInt(packageServerList[i].LastDownloadResult);
                }
                DpmLog.Trace.Info(ResourceMessages.GetMessageFromResource(ResourceMessages.SENDEND));
                // These global settings come after every server record, so they must not move
                // inside the loop.
                connect.WriteString(downloadSettings.UsedServerId, Command.IsOldApi);
                connect.WriteBoolean(downloadSettings.AutoDownload);
                connect.WriteString(downloadSettings.Frequency, Command.IsOldApi);

                // The weekday goes through the shared object protocol rather than being written
                // field by field here. Its layout is therefore defined by ObjectSendProtocol, and
                // it sits between Frequency and Time.
                WinlinuxObjectBaseProtocol.ObjectSendProtocol(weekDay, connect, Command);

                connect.WriteInt(downloadSettings.Time);
                connect.WriteString(downloadSettings.ProxyIP, Command.IsOldApi);
                connect.WriteInt(downloadSettings.ProxyPort);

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
                // Only the base status decides the result. The trailing count and strings are read
                // and discarded so nothing is left unread on the connection.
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
        /// Builds the audit event for a download option change. It takes no values from the
        /// command.
        /// </summary>
        protected override JSOXEvent GetJSOXEvent()
        {
            return JSOXLog.UpdateDowloadOption();
        }
    }
}
