/*
 * Fetches a page of server log entries. After the base header, Pack sends four ints from the
 * command: action type, sort key, number of items requested and starting position. UnPack reads
 * the base status, then a total record count and the number of entries in this reply. It decodes
 * that many entries and stores the whole result on the command as RecLogInfo. Both methods hold
 * the connection lock for their whole step.
 */
using System;
using Caltetix.Dpm.Communication;
using Caltetix.Dpm.Model;
namespace Caltetix.Dpm.Command
{
    
    /// <summary>
    /// Class of process to get AdmServerLog.
    /// </summary>
    public class GetAdmServerLogCommandProcessor : WinlinuxCommandProcessor
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="getadmserverlog">OperationCommand object that is referred to process.</param>
        public GetAdmServerLogCommandProcessor(GetAdmServerLogCommand getadmserverlog)
        {
            this.Command = getadmserverlog;
        }

        /// <summary>
        /// Send message
        /// </summary>
        /// <param name="connect">connection</param>
        protected override void Pack(IConnection connect)
        {
            DpmLog.Trace.Info(ResourceMessages.GetMessageFromResource(ResourceMessages.ENTER));
            lock (connect)
            {
                base.Pack(connect);
                // The four ints are written unchecked in this fixed order, so swapping two writes
                // swaps their meaning in the message.
                connect.WriteInt(((GetAdmServerLogCommand)this.Command).ActionType);
                connect.WriteInt(((GetAdmServerLogCommand)this.Command).SortKey);
                connect.WriteInt(((GetAdmServerLogCommand)this.Command).RequestItems);
                connect.WriteInt(((GetAdmServerLogCommand)this.Command).BeginNum);
                connect.WriteSerialEnd();
            }
            DpmLog.Trace.Info(ResourceMessages.GetMessageFromResource(ResourceMessages.LEAVE));
        }

        /// <summary>
        /// Receive message from server
        /// </summary>
        /// <param name="connect">connection</param>
        /// <returns>true means success</returns>
        protected override bool UnPack(IConnection connect)
        {
            DpmLog.Trace.Info(ResourceMessages.GetMessageFromResource(ResourceMessages.ENTER));
            bool result = false;
            lock (connect)
            {
                result = base.UnPack(connect);
                if (!result)
                {
                    DpmLog.Trace.Info(ResourceMessages.GetMessageFromResource(ResourceMessages.LEAVE));
                    return result;
                }
                LogListInfo ret = new LogListInfo();
                // TotalCount and logCount are separate values. The first is stored on the result;
                // the second only sizes the array. A reply of 230 then 50 gives TotalCount 230 and
                // fifty LogInfo entries.
                ret.TotalCount = connect.ReadPositiveInt();
                DpmLog.Trace.Debug(string.Format(ResourceMessages.GetMessageFromResource(ResourceMessages.RECORDCOUNT), ret.TotalCount));
                int logCount = connect.ReadPositiveInt();
                DpmLog.Trace.Debug(string.Format(ResourceMessages.GetMessageFromResource(ResourceMessages.LOGCOUNT), logCount));
                // A count of zero gives an empty array rather than null, so LogInfos is always
                // set.
                LogInfo[] logInfos = new LogInfo[logCount];
                for (int i = 0; i < logInfos.Length; ++i)
                {
                    LogInfo logInfo = new LogInfo();
                    // The status number is passed to ReadEnum with default(LogKind) as the
                    // fallback value.
                    logInfo.StatusKind = (LogKind)DataAccessHelper.ReadEnum(typeof(LogKind), connect.ReadInt(), default(LogKind));
                    // The five strings after the status are read in a fixed order: date-time, MAC,
                    // scenario name, computer name, IP.
                    logInfo.DateTime = connect.ReadString(this.Command.IsOldApi);
                    logInfo.MacAddress = connect.ReadString(this.Command.IsOldApi);
                    logInfo.ScenarioName = connect.ReadString(this.Command.IsOldApi);
                    logInfo.ComputerName = connect.ReadString(this.Command.IsOldApi);
                    logInfo.IP = connect.ReadString(this.Command.IsOldApi);
                    logInfos[i] = logInfo;
                }
                ret.LogInfos = logInfos;
                ((GetAdmServerLogCommand)this.Command).RecLogInfo = ret;
            }
            DpmLog.Trace.Info(ResourceMessages.GetMessageFromResource(ResourceMessages.LEAVE));
            return result;
        }
    }
}
