/*
 * Each class here wraps one request to the management server. The constructor stores its arguments
 * and sets ExecutePermissions, a bit mask from Permissions; operations that change data also set
 * IsRequireUpdatePrivilege. Do builds the matching Command object, copies in ManagerInfo and the
 * arguments, and hands it to ProtocolProcessor.SendCommand. Read operations then copy the
 * command's Rec property into a field that the Result override returns. When that reply is null,
 * some reads throw InternalOperationException and others fall back to an empty value and log a
 * warning. GetComputerOperation sends no command itself: it chains two other operations through
 * Batch.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Caltetix.Dpm.Model;
using Caltetix.Dpm.Command;

namespace Caltetix.Dpm.Business
{
    /// <summary>
    /// GetComputerOperation
    /// </summary>
    class GetComputerOperation : Operation
    {
        /// <summary>
        /// Set by Do and returned by Result, so it stays null until Do has run.
        /// </summary>
        IComputerInfo computerInfo;

        ComputerIdentifier _computer = null;
        GetPowerStatusKind _getPowerStatus = GetPowerStatusKind.None;
        /// <summary>
        /// When true, Do makes a second request for the computer's auto-update time and stores it
        /// inside the record it fetched.
        /// </summary>
        bool _getAuTimeSign;

        public GetComputerOperation(ComputerIdentifier computer, GetPowerStatusKind getPowerStatus, bool getAuTimeSign)
        {
            // Includes Readonly, so all three user kinds may run this read; the mask equals
            // Permissions.AllUser, 4 | 8 | 16 = 28.
            ExecutePermissions
                = Permissions.Administrator
                | Permissions.PowerUser
                | Permissions.Readonly;

            _computer = computer;
            _getPowerStatus = getPowerStatus;
            _getAuTimeSign = getAuTimeSign;
        }

        protected override void Do()
        {
            // A one-item search list, because only this one computer is looked up.
            IList<ComputerSearchInfo> searchCondition = new List<ComputerSearchInfo>(1);
            // Builds a new ComputerIdentifier from the stored UUID and MAC address and carries the
            // requested power-status kind into the search. A null computer argument fails here
            // with NullReferenceException before any request is made.
            searchCondition.Add(new ComputerSearchInfo() { ID = new ComputerIdentifier(_computer.UUID, _computer.MACAddress), GetPowerStatus = _getPowerStatus });
            //#-----------------------------------------
            // 端末情報取得業務処理
            //#-----------------------------------------
            computerInfo = (Batch(new GetTargetInfoOperation(searchCondition, 1, 0)) as IList<IComputerInfo>)[0];

            // Runs only after the lookup has filled computerInfo. The value Batch returns for
            // GetAUTimeOperation is cast to AutoUpdateTimeSetting and stored in
            // MachineInfo.AUTimeSettingInfo of the fetched record, so one object carries both
            // answers.
            if (_getAuTimeSign)
            {
                //#-----------------------------------------
                // AU実行時間取得業務処理
                //#-----------------------------------------
                computerInfo.MachineInfo.AUTimeSettingInfo = Batch(new GetAUTimeOperation(_computer)) as AutoUpdateTimeSetting;
            }
        }

        /// <summary>
        /// Returns the record fetched by Do, with the auto-update time attached only when it was
        /// requested.
        /// </summary>
        public override object Result
        {
            get { return computerInfo; }
        }
    }

    /// <summary>
    /// Sends one auto-update time setting to the server. It requires update privilege and allows
    /// only Administrator and PowerUser, mask 4 | 8 = 12. It has no Result override;
    /// AddComputerOperation runs it once per computer through Batch.
    /// </summary>
    class SetAUTimeOperation : Operation
    {
        AutoUpdateTimeSetting _auTimeSetting = null;

        public SetAUTimeOperation(AutoUpdateTimeSetting auTimeSetting)
        {
            IsRequireUpdatePrivilege = true;
            ExecutePermissions
                = Permissions.Administrator
                | Permissions.PowerUser;
            _auTimeSetting = auTimeSetting;
        }

        protected override void Do()
        {
            // The Enter and Exit traces bracket only the send. If SendCommand throws, no Exit line
            // is written, and the log shows where the request stopped.
            DpmLog.Trace.Debug("Enter: SetAUTimeOperation");

            SetAUTimeCommand cmd = new SetAUTimeCommand();
            cmd.ManagerInfo = this.ManagerInfo;
            cmd.SendAuTimeSetting = _auTimeSetting;

            ProtocolProcessor.SendCommand(cmd);

            DpmLog.Trace.Debug("Exit : SetAUTimeOperation");
        }
    }

    /// <summary>
    /// Reads the auto-update time setting of one computer, given by UUID and MAC address. All three
    /// user kinds may run it, and GetComputerOperation calls it through Batch.
    /// </summary>
    class GetAUTimeOperation : Operation
    {
        AutoUpdateTimeSetting _auTimeSetting = null;
        ComputerIdentifier _CMPIdentitier = null;
        public GetAUTimeOperation(ComputerIdentifier CMPIdentitier)
        {
            ExecutePermissions
                = Permissions.Administrator
                | Permissions.PowerUser
                | Permissions.Readonly;
            _CMPIdentitier = CMPIdentitier;
        }

        protected override void Do()
        {
            DpmLog.Trace.Debug("Enter: GetAUTimeOperation");

            GetAUTimeCommand cmd = new GetAUTimeCommand();
            cmd.ManagerInfo = this.ManagerInfo;
            cmd.SendComputerIdentifier = _CMPIdentitier;

            ProtocolProcessor.SendCommand(cmd);

            // A missing setting counts as a failure here. The error is logged and
            // InternalOperationException is thrown, so Result stays null. The scenario-name reads
            // further down instead fall back to an empty array.
            if (null != cmd.RecAuTimeSetting)
            {
                _auTimeSetting = cmd.RecAuTimeSetting;
            }
            else
            {
                DpmLog.Trace.ErrorFormat("Receive RecAuTimeSetting is null. : {0}.Do"
                    , GetType().Name);
                throw new InternalOperationException(DpmWebErrorCode.ERR_GET_OBJECTINFO);
            }

            DpmLog.Trace.Debug("Exit : GetAUTimeOperation");
        }

        public override object Result
        {
            get
            {
                return _auTimeSetting;
            }
        }
    }

    /// <summary>
    /// StartScenarioOperation
    /// </summary>
    class StartScenarioOperation : Operation
    {
        /// <summary>
        /// The target computers, passed to the command as given; neither the list nor its items are
        /// checked here.
        /// </summary>
        private IList<ComputerIdentifier> _param1;
        private RequestMode _mode;

        /// <summary>
        /// Constructor
        /// </summary>
        public StartScenarioOperation(IList<ComputerIdentifier> computers, RequestMode mode)
        {
            _param1 = computers;
            _mode = mode;

            IsRequireUpdatePrivilege = true;
            ExecutePermissions
                = Permissions.Administrator
                | Permissions.PowerUser;
        }

        /// <summary>
        /// Worker method
        /// </summary>
        protected override void Do()
        {
            // The list goes into SendComputerIndentifierList unchanged, together with the request
            // mode; an empty list is sent as it is.
            StartScenarioCommand cmd = new StartScenarioCommand();
            cmd.ManagerInfo = this.ManagerInfo;
            cmd.SendComputerIndentifierList = _param1;
            cmd.SendMode = _mode;

            ProtocolProcessor.SendCommand(cmd);

        }
    }

    /// <summary>
    /// StopScenarioOperation
    /// </summary>
    class StopScenarioOperation : Operation
    {

        /// <summary>
        /// Computers whose scenarios are to be stopped, passed through unchecked like the start
        /// request.
        /// </summary>
        private IList<ComputerIdentifier> _param1;
        /// <summary>
        /// Constructor
        /// </summary>
        public StopScenarioOperation(IList<ComputerIdentifier> computers)
        {
            _param1 = computers;

            IsRequireUpdatePrivilege = true;
            ExecutePermissions
                = Permissions.Administrator
                | Permissions.PowerUser;
        }

        /// <summary>
        /// Worker method
        /// </summary>
        protected override void Do()
        {

            StopScenarioCommand cmd = new StopScenarioCommand();
            cmd.ManagerInfo = this.ManagerInfo;
            cmd.SendComputerIndentifierList = _param1;

            ProtocolProcessor.SendCommand(cmd);

        }
    }

    /// <summary>
    /// StartScenarioForBackupRestoreOperation
    /// </summary>
    class StartScenarioForBackupRestoreOperation : Operation
    {
        /// <summary>
        /// Only the scenario name is sent; which computers take part is not given by this
        /// operation.
        /// </summary>
        private string _param1;

        /// <summary>
        /// Constructor
        /// </summary>
        public StartScenarioForBackupRestoreOperation(string scenarioName)
        {
            _param1 = scenarioName;

            IsRequireUpdatePrivilege = true;
            ExecutePermissions
                = Permissions.Administrator
                | Permissions.PowerUser;

        }

        /// <summary>
        /// Worker method
        /// </summary>
        protected override void Do()
        {

            StartScenarioForBackupRestoreCommand cmd = new StartScenarioForBackupRestoreCommand();
            cmd.ManagerInfo = this.ManagerInfo;
            cmd.SendScenarioName = _param1;

            ProtocolProcessor.SendCommand(cmd);
        }
    }

    /// <summary>
    /// StopScenarioForBackupRestoreOperation
    /// </summary>
    class StopScenarioForBackupRestoreOperation : Operation
    {
        /// <summary>
        /// These default to empty strings, but the constructor overwrites all three, so a null
        /// argument is stored as null.
        /// </summary>
        private string _scenarioName = string.Empty;
        private string _uuid = string.Empty;
        private string _macAddress = string.Empty;

        /// <summary>
        /// Constructor
        /// </summary>
        public StopScenarioForBackupRestoreOperation(string scenarioName, string uuid,string macAddress)
        {
            _scenarioName = scenarioName;
            _uuid = uuid;
            _macAddress = macAddress;

            IsRequireUpdatePrivilege = true;
            ExecutePermissions
                = Permissions.Administrator
                | Permissions.PowerUser;
        }

        /// <summary>
        /// Worker method
        /// </summary>
        protected override void Do()
        {

            // Unlike the start request, stopping also names the computer, by UUID and MAC address
            // given as two separate strings.
            StopScenarioForBackupRestoreCommand cmd = new StopScenarioForBackupRestoreCommand();
            cmd.ManagerInfo = this.ManagerInfo;
            cmd.SendScenarioName = _scenarioName;
            cmd.SendUuid = _uuid;
            cmd.SendMacAddress = _macAddress;

            ProtocolProcessor.SendCommand(cmd);

        }
    }

    /// <summary>
    /// SetPrepInfoOperation
    /// </summary>
    class SetPrepInfoOperation : Operation
    {

        /// <summary>
        /// The PrepCompInfo record, sent as SendPrepCompInfo without inspection.
        /// </summary>
        private PrepCompInfo _param1;

        /// <summary>
        /// Constructor
        /// </summary>
        public SetPrepInfoOperation(PrepCompInfo parafileInfo)
        {
            _param1 = parafileInfo;

            IsRequireUpdatePrivilege = true;
            ExecutePermissions
                = Permissions.Administrator
                | Permissions.PowerUser;
        }

        /// <summary>
        /// Worker method
        /// </summary>
        protected override void Do()
        {

            SetPrepInfoCommand cmd = new SetPrepInfoCommand();
            cmd.ManagerInfo = this.ManagerInfo;
            cmd.SendPrepCompInfo = _param1;

            ProtocolProcessor.SendCommand(cmd);
        }
    }

    /// <summary>
    /// SetPrepInfoLinuxOperation
    /// </summary>
    class SetPrepInfoLinuxOperation : Operation
    {

        /// <summary>
        /// The Linux variant takes a LinuxRepInfo and sends it through its own command type,
        /// SetPrepInfoLinuxCommand.
        /// </summary>
        private LinuxRepInfo _param1;

        /// <summary>
        /// Constructor
        /// </summary>
        public SetPrepInfoLinuxOperation(LinuxRepInfo parafileInfo)
        {
            _param1 = parafileInfo;

            IsRequireUpdatePrivilege = true;
            ExecutePermissions
                = Permissions.Administrator
                | Permissions.PowerUser;
        }

        /// <summary>
        /// Worker method
        /// </summary>
        protected override void Do()
        {

            SetPrepInfoLinuxCommand cmd = new SetPrepInfoLinuxCommand();
            cmd.ManagerInfo = this.ManagerInfo;
            cmd.SendPrepInfoLinux = _param1;

            ProtocolProcessor.SendCommand(cmd);
        }
    }

    /// <summary>
    /// GetScenarioNameForBackupRestoreOperation
    /// </summary>
    class GetScenarioNameForBackupRestoreOperation : Operation
    {

        /// <summary>
        /// Never null once Do has run: it holds either the received array or an empty one.
        /// </summary>
        private string[] _result;

        /// <summary>
        /// Constructor
        /// </summary>
        public GetScenarioNameForBackupRestoreOperation()
        {
            ExecutePermissions
               = Permissions.Administrator
               | Permissions.PowerUser
               | Permissions.Readonly;
        }

        /// <summary>
        /// Worker method
        /// </summary>
        protected override void Do()
        {
            GetScenarioNameForBackupRestoreCommand cmd = new GetScenarioNameForBackupRestoreCommand();
            cmd.ManagerInfo = this.ManagerInfo;

            ProtocolProcessor.SendCommand(cmd);

            // A missing list is not an error here. Result becomes an empty array and only a
            // warning is logged, so callers can loop over it without a null check.
            if (null != cmd.RecScenarioName)
            {
                _result = cmd.RecScenarioName;
            }
            else
            {
                _result = new string[0];
                DpmLog.Trace.WarnFormat("Receive RecScenarioName is null. : {0}.Do",GetType().Name);
            }
        }

        public override object Result
        {
            get { return _result; }
        }
    }

    /// <summary>
    /// GetComputerNameFromScenarioOperation
    /// </summary>
    class GetComputerNameFromScenarioOperation : Operation
    {
        /// <summary>
        /// Same contract as the scenario-name read: after Do this is the received array or an empty
        /// one, never null.
        /// </summary>
        private string[] _result;
        private string _param1;

        /// <summary>
        /// Constructor
        /// </summary>
        public GetComputerNameFromScenarioOperation(string scenarioName)
        {
            ExecutePermissions
               = Permissions.Administrator
               | Permissions.PowerUser
               | Permissions.Readonly;
            _param1 = scenarioName;
        }

        /// <summary>
        /// Worker method
        /// </summary>
        protected override void Do()
        {
            GetComputerNameFromScenarioCommand cmd = new GetComputerNameFromScenarioCommand();
            cmd.ManagerInfo = this.ManagerInfo;
            cmd.SendScenarioName = _param1;

            ProtocolProcessor.SendCommand(cmd);

            if (null != cmd.RecComputerNames)
            {
                _result = cmd.RecComputerNames;
            }
            else
            {
                _result = new string[0];
                DpmLog.Trace.WarnFormat("Receive RecComputerNames is null. : {0}.Do", GetType().Name);
            }
        }

        public override object Result
        {
            get { return _result; }
        }
    }

    /// <summary>
    /// ClearStatusInfoForComputerOperation
    /// </summary>
    class ClearStatusInfoForComputerOperation : Operation
    {

        /// <summary>
        /// _param1 is the UUID, _param2 the MAC address and _param3 the kind of status to clear; Do
        /// joins the first two into one ComputerIdentifier.
        /// </summary>
        private string _param1;
        private string _param2;
        private ClearsStastusKind _param3;

        /// <summary>
        /// Constructor
        /// </summary>
        public ClearStatusInfoForComputerOperation(String uuid, String macAddress, ClearsStastusKind statusKind)
        {
            _param1 = uuid;
            _param2 = macAddress;
            _param3 = statusKind;

            IsRequireUpdatePrivilege = true;
            ExecutePermissions
                = Permissions.Administrator
                | Permissions.PowerUser;
        }

        /// <summary>
        /// Worker method
        /// </summary>
        protected override void Do()
        {

            ClearStatusInfoForComputerCommand cmd = new ClearStatusInfoForComputerCommand();
            cmd.ManagerInfo = this.ManagerInfo;
            cmd.SendComputerIdentifier = new ComputerIdentifier(_param1, _param2);
            cmd.SendStatusKind = _param3;

            ProtocolProcessor.SendCommand(cmd);
        }
    }

    /// <summary>
    /// ClearStatusInfoOperation
    /// </summary>
    class ClearStatusInfoOperation : Operation
    {

        /// <summary>
        /// Four independent flags in constructor order: finish, scenario error, stop and
        /// Wake-on-LAN error. Each maps to one Send property of the command, so swapping arguments
        /// at a call site clears the wrong status without any error.
        /// </summary>
        private bool _param1;
        private bool _param2;
        private bool _param3;
        private bool _param4;

        /// <summary>
        /// Constructor
        /// </summary>
        public ClearStatusInfoOperation(bool finishTag, bool scenarioError, bool stopTag, bool wakeOnLanError)
        {
            _param1 = finishTag;
            _param2 = scenarioError;
            _param3 = stopTag;
            _param4 = wakeOnLanError;

            IsRequireUpdatePrivilege = true;
            ExecutePermissions
                = Permissions.Administrator
                | Permissions.PowerUser;
        }

        /// <summary>
        /// Worker method
        /// </summary>
        protected override void Do()
        {

            ClearStatusInfoCommand cmd = new ClearStatusInfoCommand();
            cmd.ManagerInfo = this.ManagerInfo;
            cmd.SendFinish = _param1;
            cmd.SendScenarioError = _param2;
            cmd.SendStop = _param3;
            cmd.SendWakeOnLanError = _param4;

            ProtocolProcessor.SendCommand(cmd);
        }
    }

    /// <summary>
    /// GetBackupRestoreProgressInfoOperation
    /// </summary>
    class GetBackupRestoreProgressInfoOperation : Operation
    {
        private string _scenarioName;
        private string _uuid;
        private string _macAddress;
        /// <summary>
        /// The sort key, page size and start position are passed to the command without range
        /// checks.
        /// </summary>
        private int _sortKey;
        private int _iRequestItems;
        private int _iBeginNum;

        private BackupRestoreInfo _result;
        private GetBackupRestoreProgressInfoCommand command;

        /// <summary>
        /// Constructor
        /// </summary>
        public GetBackupRestoreProgressInfoOperation(string scenarioName, string uuid, string macAddress, int sortKey, int iRequestItems, int iBeginNum)
        {
            ExecutePermissions
               = Permissions.Administrator
               | Permissions.PowerUser
               | Permissions.Readonly;
            _scenarioName = scenarioName;
            _uuid = uuid;
            _macAddress = macAddress;
            _sortKey = sortKey;
            _iRequestItems = iRequestItems;
            _iBeginNum = iBeginNum;

        }

        protected override void Do()
        {
            command = new GetBackupRestoreProgressInfoCommand();
            command.ManagerInfo = this.ManagerInfo;
            command.SendScenarioName = _scenarioName;
            command.SendUUID = _uuid;
            command.SendMacAddress = _macAddress;
            command.SortKey = _sortKey;
            command.RequestItems = _iRequestItems;
            command.BeginNum = _iBeginNum;

            ProtocolProcessor.SendCommand(command);

            // A missing backup/restore reply is treated as a failure and throws, unlike the
            // scenario progress read below, which falls back to an empty list.
            if (null != command.RecBackupInfo)
            {
                _result = command.RecBackupInfo;
            }
            else
            {
                DpmLog.Trace.ErrorFormat("Receive RecBackupInfo is null. : {0}.Do", GetType().Name);
                throw new InternalOperationException(DpmWebErrorCode.ERR_GET_OBJECTINFO);
            }
        }

        public override object Result
        {
            get { return _result; }
        }
    }

    /// <summary>
    /// GetScenarioProgressInfoOperation
    /// </summary>
    class GetScenarioProgressInfoOperation : Operation
    {
        /// <summary>
        /// The status filter is sent as a plain int in SendScenarioStatus; the group ID and the
        /// computer identifier are copied into the command alongside the paging values.
        /// </summary>
        private int _statusConditions;
        private int _sortKey;
        private int _iRequestItems;
        private int _iBeginNum;
        private string _groupId;
        private ComputerIdentifier _uuidAndMac;

        private ComputerListInfo _result;
        private GetScenarioProgressInfoCommand command;

        /// <summary>
        /// Constructor
        /// </summary>
        public GetScenarioProgressInfoOperation(int statusConditions, int sortKey, int iRequestItems, int iBeginNum, string groupId, ComputerIdentifier uuidAndMac)
        {
            this.ExecutePermissions
               = Permissions.Administrator
               | Permissions.PowerUser
               | Permissions.Readonly;
            _statusConditions = statusConditions;
            _sortKey = sortKey;
            _iRequestItems = iRequestItems;
            _iBeginNum = iBeginNum;
            _groupId = groupId;
            _uuidAndMac = uuidAndMac;
        }

        protected override void  Do()
        {
            command = new GetScenarioProgressInfoCommand();
            command.ManagerInfo = this.ManagerInfo;
            command.SendScenarioStatus = _statusConditions;
            command.SortKey = _sortKey;
            command.RequestItems = _iRequestItems;
            command.BeginNum = _iBeginNum;
            command.GroupId = _groupId;
            command.UUIDAndMac = _uuidAndMac;

            ProtocolProcessor.SendCommand(command);

            // A missing reply gives an empty ComputerListInfo plus a warning, so Result is never
            // null after Do.
            if (null != command.RecComputerListInfo)
            {
                _result = command.RecComputerListInfo;
            }
            else
            {
                _result = new ComputerListInfo();
                DpmLog.Trace.WarnFormat("Receive RecComputerListInfo is null. : {0}.Do", GetType().Name);
            }
        }

        public override object Result
        {
            get { return _result; }
        }
    }

    /// <summary>
    /// Updates a group, addressed by its old ID, with new group information. The two ReflectSign
    /// values are passed to the command as SendIsNetReflect and SendIsAUTimeReflect. Update
    /// privilege is required, and only Administrator and PowerUser may run it.
    /// </summary>
    class UpdateGroupOperation : Operation
    {
        private string _oldGroupId;
        private IGroupInfo _newGroupInfo;
        private ReflectSign _isNetReflect;
        private ReflectSign _isAUTimeReflect;

        public UpdateGroupOperation(string oldGroupId, IGroupInfo newGroupInfo, ReflectSign isNetReflect, ReflectSign isAUTimeReflect)
        {
            IsRequireUpdatePrivilege = true;
            ExecutePermissions
                = Permissions.Administrator
                | Permissions.PowerUser;

            _oldGroupId = oldGroupId;
            _newGroupInfo = newGroupInfo;
            _isNetReflect = isNetReflect;
            _isAUTimeReflect = isAUTimeReflect;
        }

        protected override void Do()
        {
            UpdateGroupCommand cmd = new UpdateGroupCommand();

            // Nothing is sent when the old ID is null or empty or the new info is null. The
            // operation then ends quietly, with no exception and no result.
            if (!string.IsNullOrEmpty(_oldGroupId) && null != _newGroupInfo)
            {
                cmd.ManagerInfo = this.ManagerInfo;
                cmd.SendOldGroupId = _oldGroupId;
                cmd.SendGroupInfo = _newGroupInfo;
                cmd.SendIsNetReflect = _isNetReflect;
                cmd.SendIsAUTimeReflect = _isAUTimeReflect;

                ProtocolProcessor.SendCommand(cmd);
            }
        }
    }
}
