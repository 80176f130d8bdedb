/*
 * Shared base for every request and reply object exchanged with the management server. It holds
 * the request code tables and the header fields that each command fills in. An old-API command
 * puts its own code into SendRequestID and leaves SendRequestType at 0. A new-API command sets
 * SendRequestID to RequestAPI, sets IsOldApi to false and puts an APIREQ_ code into
 * SendRequestType. Subclasses set these three in their constructors, then add their own Send…
 * inputs and Rec… result properties.
 */
using System;
using Caltetix.Dpm.Model;
using System.Xml.Serialization;

namespace Caltetix.Dpm.Command
{
    /// <summary>
    /// 软件抽象命令
    /// </summary>
    public abstract class WinlinuxCommand : ICommand
    {
        /// <summary>
        /// Old-API request codes, which go directly into SendRequestID. They are declared short, so
        /// assigning them needs no cast. The numbering has gaps (2 to 4, 13 to 15 and others), so a
        /// new code must not reuse a listed value, or two commands would carry the same code.
        /// </summary>
        public const short GetAllGroupName = 0;
        public const short GetGroup = 1;
        public const short GetAllComputerProperty = 5;
        public const short GetRegisterLicense = 6;
        public const short GetGuardParameter = 7;
        public const short GetBackupRestoreProgressInfo = 8;
        public const short SetPlaceDHCP = 9;
        public const short AddGroupData = 10;
        public const short UpdateScenarioAssignment = 11;
        public const short AddIconPosition = 12;
        public const short DeleteLicenseKey = 16;
        public const short AddLicenseKey = 17;
        public const short DeleteComputer = 18;
        public const short SetGuardParameter = 19;
        public const short StartScenario = 20;
        public const short StopScenario = 21;
        public const short StartScenarioForBackupRestore = 22;
        public const short StopScenarioForBackupRestore = 23;
        public const short GetAllIconInfo = 24;
        public const short GetShareFolder = 25;
        public const short DeleteGroup = 26;
        public const short GetAdmServerLog = 27;
        public const short ChangeAdmPassword = 28;
        public const short GetScenarioProgressInfo = 29;
        public const short MoveIcon = 30;
        public const short GetDirectCMPOfCMPGrp = 31;
        public const short MoveComputer = 33;
        public const short PowerOn = 34;
        public const short PowerOff = 35;
        public const short SetAllClientPassword = 36;
        public const short DeleteIcon = 39;
        public const short DeleteAdmServerLog = 40;
        public const short UpdateGroupName = 41;
        public const short UpdateComputerName = 42;
        public const short AddComputer = 44;
        public const short CheckAdminPassword = 45;
        public const short ClearStatusInfo = 46;
        public const short GetScenarioNameForBackupRestore = 47;
        public const short GetComputerNameFromScenario = 48;
        public const short ClearStatusInfoForComputer = 50;
        public const short CheckTrial = 51;
        public const short Lock = 52;
        public const short UnLock = 53;
        public const short GetShareFile = 54;
        public const short CreateFolder = 61;
        public const short ICMBPowerOff = 62;  
        
        /// <summary>
        /// Marks a new-API request. When SendRequestID holds this value, the real operation is the
        /// APIREQ_ code in SendRequestType, which is what every constructor with IsOldApi = false
        /// sets.
        /// </summary>
        public const short RequestAPI = 63;
        /*-- APIリクエスト-----------------------------------------------*/
        public const int APIREQ_GetOSInfo = 301;
        /// <summary>
        /// New-API operation codes. They are int constants but are assigned to the short
        /// SendRequestType. C# allows that implicit narrowing only for constants that fit in a
        /// short, so a code added here must stay at or below 32767 or the constructors stop
        /// compiling.
        /// </summary>
        public const int APIREQ_GetLanguageInfo = 302;
        public const int APIREQ_GetAUResultLog = 303;
        public const int APIREQ_DeleteAUResultLog = 304;
        public const int APIREQ_GetAUDetail = 305;
        public const int APIREQ_SetAULogNum = 306;
        public const int APIREQ_SetAUTime = 307;
        public const int APIREQ_GetAUTime = 308;
        public const int APIREQ_SetAUOption = 309;
        public const int APIREQ_GetAUOption = 310;
        public const int APIREQ_SetDownloadOption = 311;
        public const int APIREQ_GetDownloadOption = 312;
        public const int APIREQ_GetPackageList = 313;
        public const int APIREQ_GetPackageInstallStatus = 314;
        public const int APIREQ_GetAULogNum = 315;
        public const int APIREQ_GetComputerFromNewGroup = 316;
        public const int APIREQ_ResetPara = 318;
        public const int APIREQ_UpdateGroup = 319;
        public const int APIREQ_GetAllPackagesInstallStatusOfComputer = 320;
        public const int APIREQ_GetScenarioStatus = 321;
        public const int APIREQ_GetScenarioExecuteErrorDetail = 322;
        public const int APIREQ_GetDirectSnrGroup = 323;
        public const int APIREQ_GetDirectSnrName = 324;
        public const int APIREQ_AddScenarioGroup = 325;
        public const int APIREQ_DeleteScenarioGroup = 326;
        public const int APIREQ_UpdateScenarioGroup = 327;
        public const int APIREQ_GetDirectGrpOfCMPGrp = 328;
        public const int APIREQ_GetResourceSummaryCount = 329;
        public const int APIREQ_GetNewCMPCount = 330;
        public const int APIREQ_MoveCMP = 331;
        public const int APIREQ_MoveScenario = 332;
        public const int APIREQ_SnrAssignUpdateForGrp = 333;
        public const int APIREQ_SnrExecForGrp = 334;
        public const int APIREQ_SnrStopForGrp = 335;
        public const int APIREQ_PowerOnForGrp = 336;
        public const int APIREQ_PowerOffForGrp = 337;
        public const int APIREQ_SetNetInfoForGrp = 338;
        public const int APIREQ_AUTimeSetForGrp = 339;
        public const int APIREQ_GetNetInfoForCMP = 340;
        public const int APIREQ_SetNetInfoForCMP = 341;
        public const int APIREQ_GetKernelInfoList = 342;
        public const int APIREQ_GetImageList = 343;
        public const int APIREQ_GetImageDetail = 344;
        public const int APIREQ_CheckSnrStatus = 345;
        public const int APIREQ_GetAllGroupInfo = 346;
        public const int APIREQ_DeleteTgtSpecInfo = 347;
        public const int APIREQ_GetComputerInfoFromScenario = 348;
        public const int APIREQ_MoveGroup = 349;
        public const int APIREQ_PrepFileCopy = 350;
        public const int APIREQ_DeleteNewCMPGroup = 351;
        public const int APIREQ_FileSystem = 352;
        public const int APIREQ_FileSystemExec = 353;
        public const int APIREQ_GetHWFile = 354;
        public const int APIREQ_GetDiskViewerInfo = 355;
        public const short GetFileLog = 356;
        public const int APIREQ_GetComputerNameFromScenario = 357;
        public const int APIREQ_AUPackageUpateExecute = 358;
        public const int APIREQ_CreateImage = 359;
        public const int APIREQ_UpdateComputerKeyInfor = 360;
        public const int APIREQ_GetPackageExecuteResultList = 361;
        public const int APIREQ_GetPackageExecuteResultDetail = 362;

        /// <summary>
        /// These lower codes share values with old-API codes; for example,
        /// APIREQ_GetManagementServerDetail is 10, like AddGroupData. They do not clash, because
        /// APIREQ_ values go into SendRequestType only while SendRequestID is RequestAPI, whereas
        /// old codes go into SendRequestID itself.
        /// </summary>
        public const int APIREQ_GetManagementServerDetail = 10;
        public const int APIREQ_SetManagementServerDetail = 11;
        public const int APIREQ_GetScenarioInfo = 30;
        public const int APIREQ_AddScenario = 32;
        public const int APIREQ_ModifyScenarioInfo = 33;
        public const int APIREQ_DeleteScenario = 34;
        public const int APIREQ_GetScenarioInfoByArch = 35;
        public const int APIREQ_GetDefaultScenarioInfo = 36;
        public const int APIREQ_GetTargetInfo = 40;
     

        public const int APIREQ_PollingStart = 110;
        public const int APIREQ_PollingGet = 111;
        public const int APIREQ_PollingQuit = 112;


        public const int APIREQ_SetWindowsPrepInfo = 120;
        public const int APIREQ_SetLinuxPrepInfo = 121;

        public const int APIREQ_TargetReboot = 152;


        /// <summary>
        /// Starts true, so a subclass that never sets it reports old-API mode. Every new-API
        /// constructor sets it to false alongside RequestAPI, and the two must change together.
        /// </summary>
        private bool isOldApi = true;
        /// <summary>
        /// old api mode = true, new api mode = false
        /// </summary>
        public bool IsOldApi
        {
            get { return isOldApi; }
            set { isOldApi = value; }
        }

        /// <summary>
        /// Stays 0 until a subclass constructor assigns an old-API code or RequestAPI.
        /// </summary>
        private short sendRequestID;
        public short SendRequestID
        {
            get { return sendRequestID; }
            set { sendRequestID = value; }
        }

        /// <summary>
        /// SendLength, SendAPIReserve, SendAPIKind and SendHeadSize are getters with no backing
        /// field. They report the same constant for every command and cannot be set per request.
        /// </summary>
        public int SendLength
        {
            get { return 5; }
        }

        public byte SendAPIReserve
        {
            get
            {
                return 0;
            }
        }

        public byte SendAPIKind
        {
            get
            {
                return 0;
            }
        }

        /// <summary>
        /// The request sub-code: 0 for old-API commands and an APIREQ_ value for new-API ones.
        /// </summary>
        private short sendRequestType;
        public short SendRequestType
        {
            get { return sendRequestType; }
            set { sendRequestType = value; }
        }

        /// <summary>
        /// Starts at 1536, the same value the read-only Version returns. Setting SendVersion
        /// changes only this field, never Version.
        /// </summary>
        private short sendVersion = 1536;
        public short SendVersion
        {
            get { return sendVersion; }
            set { sendVersion = value; }
        }

        public short SendHeadSize
        {
            get { return 18; }
        }

        /// <summary>
        /// RecRequestID, RecResult and RecRequestType start at 0 or false and hold nothing
        /// meaningful until something assigns them. RecResult being false does not by itself show
        /// that a reply arrived.
        /// </summary>
        private short recRequestID;
        public short RecRequestID
        {
            get { return recRequestID; }
            set { recRequestID = value; }
        }

        /// <summary>
        /// Like their send-side counterparts, these return a constant 0 and keep nothing received.
        /// </summary>
        public byte RecAPIReserve
        {
            get
            {
                return 0;
            }
        }

        public short RecAPIKind
        {
            get
            {
                return 0;
            }
        }


        private bool recResult;

        public bool RecResult
        {
            get { return recResult; }
            set { recResult = value; }
        }

        private short recRequestType;
        public short RecRequestType
        {
            get { return recRequestType; }
            set { recRequestType = value; }
        }

        /// <summary>
        /// Starts as an ErrorInfo built from 0 and an empty text, so reading it needs no null check
        /// unless a caller assigns null.
        /// </summary>
        private ErrorInfo recErrorInfo = new ErrorInfo(0, "");

        public ErrorInfo RecErrorInfo
        {
            get { return recErrorInfo; }
            set { recErrorInfo = value; }
        }

        /// <summary>
        /// Read-only and always 1536, regardless of what SendVersion holds.
        /// </summary>
        public short Version { get { return 1536; } }
    }

}
