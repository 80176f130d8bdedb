/*
 * Registers one new computer from a long positional record. Recv reads every field in a fixed
 * order, keeping some and discarding others, and finishes with the attachment settings. Exec wraps
 * the computer in a one-item list for the session API's AddComputer. Every read, including the
 * discarded ones, must stay in place, because one missing or extra read shifts all later fields.
 * The attachment's ForceCreate flag decides whether its network values are copied onto the
 * computer, and it is also passed to AddComputer. Send writes result code 0 after AddComputer
 * returns.
 */
using Caltetix.Dpm.Model;
using System.Collections.Generic;

namespace Caltetix.Dpm.LibAPI
{
    public class LACCreateComputer : LibAPICmd
    {
        /// <summary>
        /// The _computer info.
        /// </summary>
        private IComputerInfo _computerInfo;

        /// <summary>
        /// 関連付け情報
        /// </summary>
        private ComputerAttachInfo _computerAttachInfo;

        /// <summary>
        /// Nothing in this class assigns this field, so AddComputer always receives
        /// AssignmentMode.NULL.
        /// </summary>
        private AssignmentMode _mode = AssignmentMode.NULL;

        /// <summary>
        /// The _web result.
        /// </summary>
        private int _webResult;

        #region Recv

        public override void Recv(LibAPIConnTunnel ConnTunnel)
        {
            // log
            DpmLog.LibAPI.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.ENTER));

            lock (ConnTunnel)
            {
                // A new computer object and a new attachment object are created for each request;
                // only the fields read below are set.
                this._computerInfo = (IComputerInfo)ResourceFactory.CreateObject(typeof(IComputerInfo));
                this._computerAttachInfo = new ComputerAttachInfo();
                this._computerInfo.MachineInfo.FullGroupPath = ConnTunnel.ReadUTF8();
                // The group is given by its path only; GroupId "-1" says so to AddComputer, as the
                // CSV import does (an unset GroupId cannot be sent).
                this._computerInfo.MachineInfo.GroupId = "-1";
                this._computerInfo.MachineInfo.HostName = ConnTunnel.ReadUTF8();
                this._computerInfo.MachineInfo.ComputerName = ConnTunnel.ReadUTF8();
                // The kernel info is built from an empty first argument and the next string read,
                // and the string after that sets its display name.
                this._computerInfo.MachineInfo.KernelInfo = new KernelInfo(string.Empty, ConnTunnel.ReadUTF8());
                this._computerInfo.MachineInfo.KernelInfo.SetDispName = ConnTunnel.ReadUTF8();
                // Only one IP address is carried, so the array has exactly one element.
                this._computerInfo.MachineInfo.IP = new string[] { ConnTunnel.ReadUTF8() };
                // These two ints are read and thrown away to stay aligned with the sender's
                // layout.
                ConnTunnel.ReadInt();
                ConnTunnel.ReadInt();

                // The status code goes through ReadEnum with default(ComputerStatus) as the third
                // argument, unlike PowerStatus below, which passes none; the status text follows
                // as a separate string.
                this._computerInfo.MachineInfo.iStatus = (ComputerStatus)DataAccessHelper.ReadEnum(typeof(ComputerStatus), ConnTunnel.ReadInt(), default(ComputerStatus));
                this._computerInfo.MachineInfo.Status = ConnTunnel.ReadUTF8();

                this._computerInfo.MachineInfo.ScenarioStatusID = ConnTunnel.ReadInt();
                this._computerInfo.MachineInfo.ScenarioStatus = ConnTunnel.ReadUTF8();
                this._computerInfo.MachineInfo.AUStatus = DataAccessHelper.ReadAuStatus(ConnTunnel.ReadInt());
				this._computerInfo.MachineInfo.PowerStatus = (PowerStatus)DataAccessHelper.ReadEnum(typeof(PowerStatus), ConnTunnel.ReadInt());
                // ・最終接続、および、DPM適用モードはサーバ側で格納
                ConnTunnel.ReadInt();
                // Together with the reads just above and below, five ints are consumed here
                // without being stored.
                ConnTunnel.ReadInt();
                ConnTunnel.ReadInt();
                // ・LastAuto、マシンタイプは不要なので、読み飛ばす
                ConnTunnel.ReadInt();
                ConnTunnel.ReadInt();

                // Architecture, OS type and agent type each pass their own Unknown member to
                // ReadEnum.
                this._computerInfo.MachineInfo.Architecture = (TargetArch)DataAccessHelper.ReadEnum(typeof(TargetArch), ConnTunnel.ReadInt(), TargetArch.Unknown);
                this._computerInfo.MachineInfo.OSInfo.OSType = (TargetOSType)DataAccessHelper.ReadEnum(typeof(TargetOSType), ConnTunnel.ReadInt(), TargetOSType.Unknown);
                this._computerInfo.MachineInfo.OSInfo.OSName = ConnTunnel.ReadUTF8();
                this._computerInfo.MachineInfo.OSInfo.OSVersion = ConnTunnel.ReadUTF8();
                this._computerInfo.MachineInfo.OSInfo.ServicePack = ConnTunnel.ReadUTF8();
                this._computerInfo.MachineInfo.OSInfo.SPVersion = ConnTunnel.ReadUTF8();
                this._computerInfo.MachineInfo.AgentType = (AgentArch)DataAccessHelper.ReadEnum(typeof(AgentArch), ConnTunnel.ReadInt(), AgentArch.Unknown);
                // The UUID comes after the OS details and is followed by a single NIC MAC address,
                // the same pair that LACAssignScenario reads first.
                this._computerInfo.MachineInfo.UUID = ConnTunnel.ReadUTF8();

                // log
                DpmLog.LibAPI.InfoFormat(ResourceMessages.GetMessageFromResource(ResourceMessages.UUID), this._computerInfo.MachineInfo.UUID);
                this._computerInfo.MachineInfo.MACAddress = new MacAddressInfo[1];
                MacAddressInfo mac = new MacAddressInfo();
                mac.MacType = MacKind.NIC;
                mac.MacValue = ConnTunnel.ReadUTF8();
                this._computerInfo.MachineInfo.MACAddress[0] = mac;
                // log
                DpmLog.LibAPI.InfoFormat(ResourceMessages.GetMessageFromResource(ResourceMessages.MAC), this._computerInfo.MachineInfo.MACAddress[0]);

                this._computerInfo.MachineInfo.Scenario = ConnTunnel.ReadUTF8();
                // The installed application and hotfix lists are each read as a whole string
                // array.
                this._computerInfo.MachineInfo.AppInfo = ConnTunnel.ReadStringArray();
                this._computerInfo.MachineInfo.HotfixInfo = ConnTunnel.ReadStringArray();
                this._computerInfo.MachineInfo.ProgressStatus = ConnTunnel.ReadInt();
                // A boolean between the progress status and the schedule is read and dropped.
                ConnTunnel.ReadBoolean();
                this._computerInfo.ScenarioSchedule = ConnTunnel.ReadInt();
                this._computerInfo.ScheduleTime = ConnTunnel.ReadUTF8();
                this._computerInfo.ScenarioProgress.ScenarioProgress = ConnTunnel.ReadInt();
                this._computerInfo.ScenarioProgress.ScenarioPhaseCur = ConnTunnel.ReadInt();
                this._computerInfo.ScenarioProgress.ScenarioPhaseAll = ConnTunnel.ReadInt();
                this._computerInfo.ScenarioProgress.ScenarioCur = ConnTunnel.ReadInt();
                this._computerInfo.ScenarioProgress.ScenarioAll = ConnTunnel.ReadInt();
                // An int, a boolean and a string are read and dropped before the schedule flags.
                ConnTunnel.ReadInt();
                ConnTunnel.ReadBoolean();
                ConnTunnel.ReadUTF8();
                this._computerInfo.ComputerSchedule = ConnTunnel.ReadBoolean();
                this._computerInfo.Timing = ConnTunnel.ReadBoolean();
                // ObjectRec fills the execution time, the weekday and the attachment settings in
                // place from the tunnel, so these objects must already exist; the attachment comes
                // last and must be read before ForceCreate is tested below.
                LACObjectSendRecBase.ObjectRec(this._computerInfo.ExecutionTime, ConnTunnel);
                LACObjectSendRecBase.ObjectRec(this._computerInfo.WeekDay, ConnTunnel);
                LACObjectSendRecBase.ObjectRec(this._computerAttachInfo, ConnTunnel);

                // 強制適用が真の場合
                if (this._computerAttachInfo.ForceCreate)
                {
                    // When ForceCreate is false, these three network fields are left as
                    // ResourceFactory created them.
                    this._computerInfo.MachineInfo.Network.NetworkSign = this._computerAttachInfo.Network;
                    this._computerInfo.MachineInfo.Network.DefaultGateway = this._computerAttachInfo.DefaultGateway;
                    this._computerInfo.MachineInfo.Network.SubnetMask = this._computerAttachInfo.SubnetMask;
                }

                // The VM type and version are the final fields, read after the attachment block.
                this._computerInfo.MachineInfo.VMtype = ConnTunnel.ReadInt();
                this._computerInfo.MachineInfo.VMversion = ConnTunnel.ReadUTF8();
            }

            // log
            DpmLog.LibAPI.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.LEAVE));
        }

        #endregion
        #region Execute

        public override void Exec()
        {
            // log
            DpmLog.LibAPI.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.ENTER));

            IList<IComputerInfo> _computers = new List<IComputerInfo>();
            _computers.Add(this._computerInfo);
            // ForceCreate from the attachment is passed through, and the list holds only this one
            // computer.
            DpmAPIManager.GetAPI(SessionID).Resource.AddComputer(_computers, this._computerAttachInfo.ForceCreate, false, this._mode);
            this._webResult = (int)LibAPIRetCode.LAE_Success;

            // log
            DpmLog.LibAPI.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.LEAVE));
        }

        #endregion
        #region Send

        public override void Send(LibAPIConnTunnel ConnTunnel)
        {
            // log
            DpmLog.LibAPI.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.ENTER));
            lock (ConnTunnel)
            {
                ConnTunnel.WriteInt(this._webResult);
            }
            // log
            DpmLog.LibAPI.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.LEAVE));
        }

        #endregion

    }
}
