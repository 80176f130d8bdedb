/*
 * Sends a batch of computer search entries to the server and rebuilds the per-computer details
 * that come back. Pack first checks each entry's identifier. Then, holding a lock on the
 * connection, it writes the base header, the entry count, each entry's UUID, MAC, power status and
 * agent flag, and finally the send mode and service status. UnPack reads the reply under the same
 * lock in the exact order the server writes it, builds one IComputerInfo per record and stores the
 * list on the command as RecComputerInfoList. SendMode is shared by both directions: any nonzero
 * value makes UnPack expect extra scenario, service and schedule fields, and GetJSOXEvent pairs
 * the sent list with the received one.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Caltetix.Dpm.Communication;
using Caltetix.Dpm.Model;

namespace Caltetix.Dpm.Command
{
    /// <summary>
    /// GetTargetInfoCommandProcessor
    /// </summary>
    public class GetTargetInfoCommandProcessor : WinlinuxCommandProcessor
    {
        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="gettargerinfo"></param>
        public GetTargetInfoCommandProcessor(GetTargetInfoCommand gettargerinfo)
        {
            // Stores the command; Pack, UnPack and GetJSOXEvent all read it back through the
            // Command property cast to GetTargetInfoCommand, so the same object carries both the
            // request data and the parsed reply.
            Command = gettargerinfo;
        }

        /// <summary>
        /// Pack
        /// </summary>
        /// <param name="connect"></param>
        protected override void Pack(IConnection connect)
        {
            DpmLog.Trace.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.ENTER));

            // This one list drives both the validation loop and the records written later, so the
            // count sent to the server always matches the number of records that follow it.
            IList<ComputerSearchInfo> computerList = (Command as GetTargetInfoCommand).SendComputerSearchInfoList;

            if (computerList == null)
            {
                CheckParamWarnLog(ResourceMessages.COMPUTERSEARCHINFOLIST_NULL);
            }

            foreach (ComputerSearchInfo csInfo in computerList)
            {
                ComputerIdentifier cIdentifier = csInfo.ID;

                if (cIdentifier == null)
                {
                    CheckParamWarnLog(ResourceMessages.COMPUTERIDENTIFIER_NULL);
                }

                // A UUID and a MAC are both expected to be present as strings, even if one of them
                // is empty, because the write loop below sends both fields for every entry.
                if (cIdentifier.UUID == null
                    || cIdentifier.MACAddress == null)
                {
                    CheckParamWarnLog(ResourceMessages.UUIDORMAC_NULL);
                }

                // An entry fails this check only when UUID and MAC are both empty strings; for
                // example, an empty UUID with a non-empty MAC is accepted, since either one can
                // identify the machine.
                if (cIdentifier.UUID.Equals(string.Empty)
                    && cIdentifier.MACAddress.Equals(string.Empty))
                {
                    CheckParamWarnLog(ResourceMessages.BOTHUUIDANDMAC_EMPTY);
                }
            }

            // Locking the connection keeps the base header and this command's body together, so
            // another thread that locks the same connection cannot slip its own writes in between
            // them.
            lock (connect)
            {
                base.Pack(connect);

                // The count goes first so the server knows how many four-field records (UUID, MAC,
                // power status, agent flag) follow it.
                connect.WriteInt(computerList.Count);
                DpmLog.Trace.InfoFormat(ResourceMessages.GetMessageFromResource(ResourceMessages.COMPUTERCOUNT),
                                        computerList.Count);

                foreach (ComputerSearchInfo commandComputer in computerList)
                {
                    connect.WriteString(commandComputer.ID.UUID, Command.IsOldApi);
                    DpmLog.Trace.DebugFormat(ResourceMessages.GetMessageFromResource(ResourceMessages.UUID),
                                             commandComputer.ID.UUID);

                    connect.WriteString(commandComputer.ID.MACAddress, Command.IsOldApi);
                    DpmLog.Trace.DebugFormat(ResourceMessages.GetMessageFromResource(ResourceMessages.MAC),
                                             commandComputer.ID.MACAddress);
                    
                    // Power status is sent as the enum's integer written out as decimal text, not
                    // as an int field; for example, an enum value of 1 goes over the wire as the
                    // string "1".
                    connect.WriteString(Convert.ToString((int)commandComputer.GetPowerStatus), Command.IsOldApi);
                    connect.WriteBoolean(commandComputer.GetAgentStatus);
                }

                // Send mode is written after all the records; UnPack reads the same property to
                // decide which optional fields the reply contains, so both sides depend on it.
                connect.WriteInt((Command as GetTargetInfoCommand).SendMode);
                // The "d" format turns the service status enum into its decimal integer text,
                // which matches the way power status is sent above.
                connect.WriteString(((Enum)(Command as GetTargetInfoCommand).GetServiceStatus).ToString("d"), Command.IsOldApi);
                // WriteSerialEnd closes the request body; every Pack in these commands calls it
                // last, while still inside the lock.
                connect.WriteSerialEnd();
            }

            DpmLog.Trace.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.LEAVE));
        }

        /// <summary>
        /// UnPack
        /// </summary>
        /// <returns></returns>
        protected override bool UnPack(IConnection connect)
        {
            DpmLog.Trace.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.ENTER));

            // Stays false unless the base reply header reads successfully; only in that case is
            // the body parsed and RecComputerInfoList replaced.
            bool ret = false;
            
            lock (connect)
            {
                ret = base.UnPack(connect);

                if (ret)
                {
                    // Taken from the request, not the reply. The reply's layout depends on what
                    // this client asked for, so if SendMode changed between Pack and UnPack, every
                    // later read would be misaligned.
                    int sendMode = (Command as GetTargetInfoCommand).SendMode;
                    int computerCount = connect.ReadInt();
                    IList<IComputerInfo> requestComputer = new List<IComputerInfo>();
                    DpmLog.Trace.InfoFormat(ResourceMessages.GetMessageFromResource(ResourceMessages.COMPUTERCOUNT),
                                            computerCount);

                    // Each pass of the loop reads one record; a count of zero still produces an
                    // empty list that is stored on the command.
                    for (int computerIndex = 0; computerIndex < computerCount; ++computerIndex)
                    {
                        // Each record gets a new object from ResourceFactory, so every list entry
                        // has its own MachineInfo.
                        IComputerInfo computerInfo = ResourceFactory.CreateObject(typeof(IComputerInfo)) as IComputerInfo;
                        computerInfo.MachineInfo.UUID = connect.ReadString(Command.IsOldApi);
                        DpmLog.Trace.InfoFormat(ResourceMessages.GetMessageFromResource(ResourceMessages.UUID),
                                                computerInfo.MachineInfo.UUID);

                        string macaddress = connect.ReadString(Command.IsOldApi);
                        // The raw MAC text is what gets logged, while the value produced by
                        // ReadMutilMAC is what gets stored.
                        computerInfo.MachineInfo.MACAddress = DataAccessHelper.ReadMutilMAC(macaddress);
                        DpmLog.Trace.InfoFormat(ResourceMessages.GetMessageFromResource(ResourceMessages.MAC),
                                                macaddress);

                        computerInfo.MachineInfo.ErrorCode = connect.ReadInt();

                        DpmLog.Trace.InfoFormat(ResourceMessages.GetMessageFromResource(ResourceMessages.ERRORCODE),
                                                computerInfo.MachineInfo.ErrorCode);

                        computerInfo.MachineInfo.ErrorMessage = connect.ReadString(Command.IsOldApi);

                        DpmLog.Trace.InfoFormat(ResourceMessages.GetMessageFromResource(ResourceMessages.ERRORMESSAGE),
                                                computerInfo.MachineInfo.ErrorMessage);

                        // Detail fields follow only for records whose error code is 0. For any
                        // other code, the record ends after the error message and the next
                        // record's UUID is read straight away.
                        if (computerInfo.MachineInfo.ErrorCode == 0)
                        {
                            computerInfo.MachineInfo.ComputerId = connect.ReadInt();
                            // The group id arrives as an int but is stored as its decimal string;
                            // for example, 12 becomes "12".
                            computerInfo.MachineInfo.GroupId = connect.ReadInt().ToString();
                            computerInfo.MachineInfo.GroupName = connect.ReadString(Command.IsOldApi);

                            DpmLog.Trace.InfoFormat(ResourceMessages.GetMessageFromResource(ResourceMessages.GROUPNAME),
                                                    computerInfo.MachineInfo.GroupName);

                            computerInfo.MachineInfo.FullGroupPath = connect.ReadString(Command.IsOldApi);

                            DpmLog.Trace.InfoFormat(ResourceMessages.GetMessageFromResource(ResourceMessages.GROUPPATH),
                                                    computerInfo.MachineInfo.FullGroupPath);

                            computerInfo.MachineInfo.ComputerName = connect.ReadString(Command.IsOldApi);
                            DpmLog.Trace.InfoFormat(ResourceMessages.GetMessageFromResource(ResourceMessages.COMPUTERNAME),
                                                    computerInfo.MachineInfo.ComputerName);
                            
                            computerInfo.MachineInfo.HostName = connect.ReadString(Command.IsOldApi);
                            DpmLog.Trace.InfoFormat(ResourceMessages.GetMessageFromResource(ResourceMessages.HOSTNAME),
                                                    computerInfo.MachineInfo.HostName);

                            computerInfo.MachineInfo.BComputerName = connect.ReadBoolean();

                                // Computer status, then the operation error code and message, are
                                // read for every successful record, whatever the send mode.
                                computerInfo.MachineInfo.iStatus = (ComputerStatus)DataAccessHelper.ReadEnum(typeof(ComputerStatus),
                                                                  connect.ReadInt(), (ComputerStatus)0);

                                    computerInfo.MachineInfo.OPErrorCode = connect.ReadInt();
                                    computerInfo.MachineInfo.OPErrorMessage = connect.ReadString(Command.IsOldApi);

                            // This is the first of three blocks gated on sendMode. Each one must
                            // match the server's layout exactly, because a skipped or extra read
                            // shifts every field after it.
                            if (sendMode != 0)
                            {
                                computerInfo.MachineInfo.Status = connect.ReadString(Command.IsOldApi);
                                computerInfo.MachineInfo.ScenarioStatusID = connect.ReadInt();
                                computerInfo.MachineInfo.ScenarioStatus = connect.ReadString(Command.IsOldApi);
                            }

                            // AU status, power status and the agent flag are present in every
                            // successful record; ReadAuStatus and ReadEnum turn the raw ints into
                            // model values.
                            computerInfo.MachineInfo.AUStatus = DataAccessHelper.ReadAuStatus(connect.ReadInt());

                                computerInfo.MachineInfo.PowerStatus = (PowerStatus)DataAccessHelper.ReadEnum(typeof(PowerStatus),
                                                                          connect.ReadInt(), (PowerStatus)2);
                                computerInfo.MachineInfo.AgentStatus = connect.ReadBoolean();

                            if (sendMode != 0)
                            {
                                computerInfo.MachineInfo.ServiceStatus = (ServiceStatus)DataAccessHelper.ReadEnum(typeof(ServiceStatus),
                                                                     connect.ReadInt());
                                computerInfo.MachineInfo.SnrAuStatus = (SnrAuStatus)DataAccessHelper.ReadEnum(typeof(SnrAuStatus),
                                                                         connect.ReadInt(), (SnrAuStatus)0);
                            }

                            // The IPv4 and IPv6 values each arrive as one string and are passed
                            // through ReadMutilIP; the same local variable is reused for both.
                            string ip = connect.ReadString(Command.IsOldApi);
                            computerInfo.MachineInfo.IP = DataAccessHelper.ReadMutilIP(ip);
                            ip = connect.ReadString(Command.IsOldApi);
                            computerInfo.MachineInfo.IPv6 = DataAccessHelper.ReadMutilIP(ip);
                            computerInfo.MachineInfo.ModelNumber = connect.ReadString(Command.IsOldApi);
                            computerInfo.MachineInfo.SerialNumber = connect.ReadString(Command.IsOldApi);
                            computerInfo.MachineInfo.Architecture = (TargetArch)DataAccessHelper.ReadEnum(typeof(TargetArch),
                                                                    connect.ReadInt(), TargetArch.UNKNOWN);
                            computerInfo.MachineInfo.OSInfo.OSType = (TargetOSType)DataAccessHelper.ReadEnum(typeof(TargetOSType),
                                                                        connect.ReadInt(), TargetOSType.UNKNOW);
                            computerInfo.MachineInfo.OSInfo.OSName = connect.ReadString(Command.IsOldApi);
                            computerInfo.MachineInfo.OSInfo.OSVersion = connect.ReadString(Command.IsOldApi);

                            // Trim removes surrounding whitespace, and a blank result becomes "0",
                            // so Int32.Parse never receives an empty string.
                            string osLang = connect.ReadString(Command.IsOldApi).Trim();
                            osLang = osLang.Equals("") ? "0" : osLang;
                            // The text is parsed as hexadecimal without a prefix; for example,
                            // "1A" gives 26. Text with non-hex characters or a "0x" prefix makes
                            // Int32.Parse throw a FormatException.
                            int osLangId = Int32.Parse(osLang, System.Globalization.NumberStyles.AllowHexSpecifier);
                            computerInfo.MachineInfo.OSInfo.OSLanguage = DataAccessHelper.ReadOSLanguage(osLangId);
                            computerInfo.MachineInfo.OSInfo.ServicePack = connect.ReadString(Command.IsOldApi);
                            computerInfo.MachineInfo.OSInfo.SPVersion = connect.ReadString(Command.IsOldApi);
                            computerInfo.MachineInfo.AgentType = (AgentArch)DataAccessHelper.ReadEnum(typeof(AgentArch),
                                                                    connect.ReadInt(), AgentArch.UNKNOWN);

                            computerInfo.MachineInfo.UpdateTime = connect.ReadString(Command.IsOldApi);
                            computerInfo.MachineInfo.Scenario = connect.ReadString(Command.IsOldApi);
                            // Kernel info is built with an empty first argument and the wire
                            // string as the second, and the string that follows it sets the
                            // display name.
                            computerInfo.MachineInfo.KernelInfo = new KernelInfo(string.Empty, connect.ReadString(Command.IsOldApi));
                            computerInfo.MachineInfo.KernelInfo.SetDispName = connect.ReadString(Command.IsOldApi);

                            // The network flag, default gateway and subnet mask come right after
                            // the kernel fields.
                            computerInfo.MachineInfo.Network.NetworkSign = connect.ReadBoolean();
                            computerInfo.MachineInfo.Network.DefaultGateway = connect.ReadString(Command.IsOldApi);
                            computerInfo.MachineInfo.Network.SubnetMask = connect.ReadString(Command.IsOldApi);

                            DpmLog.Trace.Info(
                                string.Format(ResourceMessages.GetMessageFromResource(ResourceMessages.SCENARIONAME),
                                computerInfo.MachineInfo.Scenario));

                            // The application list and the hotfix list are each sent as a count
                            // followed by that many strings, read with ReadUTF8 rather than
                            // ReadString; a count of 0 leaves an empty array.
                            int appListCount = connect.ReadInt();
                            List<string> appList = new List<string>();

                            for (int i = 0; i < appListCount; ++i)
                            {
                                appList.Add(connect.ReadUTF8(Command.IsOldApi));
                            }
                            computerInfo.MachineInfo.AppInfo = appList.ToArray();

                            int hotFixListCount = connect.ReadInt();
                            List<string> hotFixList = new List<string>();
                            for (int i = 0; i < hotFixListCount; ++i)
                            {
                                hotFixList.Add(connect.ReadUTF8(Command.IsOldApi));
                            }
                            computerInfo.MachineInfo.HotfixInfo = hotFixList.ToArray();

                            // Third gated block: progress status, schedule and five scenario
                            // progress counters, then two flags, then two nested objects read
                            // through the shared object protocol.
                            if (sendMode != 0)
                            {
                                computerInfo.MachineInfo.ProgressStatus = connect.ReadInt(); 
                                
                                computerInfo.ScenarioSchedule = connect.ReadInt();
                                computerInfo.ScheduleTime = connect.ReadString(Command.IsOldApi);
                                computerInfo.ScenarioProgress.ScenarioProgress = connect.ReadInt();
                                computerInfo.ScenarioProgress.ScenarioPhaseCur = connect.ReadInt();
                                computerInfo.ScenarioProgress.ScenarioPhaseAll = connect.ReadInt();
                                computerInfo.ScenarioProgress.ScenarioCur = connect.ReadInt();
                                computerInfo.ScenarioProgress.ScenarioAll = connect.ReadInt();

                                computerInfo.ComputerSchedule = connect.ReadBoolean();
                                computerInfo.Timing = connect.ReadBoolean();
                                // ObjectReceiveProtocol is given the existing ExecutionTime and
                                // then WeekDay objects, in that order, and its return value is not
                                // assigned.
                                WinlinuxObjectBaseProtocol.ObjectReceiveProtocol(computerInfo.ExecutionTime, connect, Command);
                                WinlinuxObjectBaseProtocol.ObjectReceiveProtocol(computerInfo.WeekDay, connect, Command);
                            }
                        }

                        // Records with a nonzero error code are still added to the list, carrying
                        // only their identity and error fields.
                        requestComputer.Add(computerInfo);
                    }

                    (Command as GetTargetInfoCommand).RecComputerInfoList = requestComputer;
                }
            }

            DpmLog.Trace.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.LEAVE));
            return ret;
        }

        /// <summary>
        /// Builds the audit event from the sent search list and the received list;
        /// RecComputerInfoList is assigned only when UnPack gets a successful base reply.
        /// </summary>
        protected override JSOXEvent GetJSOXEvent()
        {
            return JSOXLog.GetTargetInformaton(
                 (Command as GetTargetInfoCommand).SendComputerSearchInfoList,
                 (Command as GetTargetInfoCommand).RecComputerInfoList);
        }
    }
}
