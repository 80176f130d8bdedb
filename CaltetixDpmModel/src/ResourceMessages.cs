/*
 * Names of the MessagesRes entries that the command, protocol and LibAPI layers write to their
 * logs, and the lookup that reads them. Each constant holds the entry name, for example GROUPID
 * is "Message_GroupId"; GetMessageFromResource turns it into the text, which for the field
 * entries carries a {0} for the value. SPLITCOLON is the character that separates the error code
 * from the message in the server's error text ("E123:message"), and EMPTY is the empty text.
 */
namespace Caltetix.Dpm.Model
{
    /// <summary>
    /// Resource message names and lookup
    /// </summary>
    public static class ResourceMessages
    {
        /// <summary>
        /// Separator between error code and message
        /// </summary>
        public const char SPLITCOLON = ':';

        /// <summary>
        /// Empty text
        /// </summary>
        public const string EMPTY = "";

        /// <summary>Resource entry Message_AccessFlag</summary>
        public const string ACCESSFLAG = "Message_AccessFlag";
        /// <summary>Resource entry Message_AccessValue1</summary>
        public const string ACCESSVALUE1 = "Message_AccessValue1";
        /// <summary>Resource entry Message_AccessValue2</summary>
        public const string ACCESSVALUE2 = "Message_AccessValue2";
        /// <summary>Resource entry Message_ActionType</summary>
        public const string ACTIONTYPE = "Message_ActionType";
        /// <summary>Resource entry Message_AdminPwd</summary>
        public const string ADMINPWD = "Message_AdminPwd";
        /// <summary>Resource entry Message_AutoUpdateLogRequestKind</summary>
        public const string AUTOUPDATELOGREQESTKIND = "Message_AutoUpdateLogRequestKind";
        /// <summary>Resource entry Message_AutoUpdateOption_Null</summary>
        public const string AUTOUPDATEOPTION_NULL = "Message_AutoUpdateOption_Null";
        /// <summary>Resource entry Message_AutoUpdateTimeSetting</summary>
        public const string AUTOUPDTETIMESETTING = "Message_AutoUpdateTimeSetting";
        /// <summary>Resource entry Message_BeginNumber</summary>
        public const string BEGINNUMBER = "Message_BeginNumber";
        /// <summary>Resource entry Message_BothUUIDAndMAC_Empty</summary>
        public const string BOTHUUIDANDMAC_EMPTY = "Message_BothUUIDAndMAC_Empty";
        /// <summary>Resource entry Message_ByteCountLarge</summary>
        public const string BYTECOUNTLARGE = "Message_ByteCountLarge";
        /// <summary>Resource entry Message_CharCodeIsErr</summary>
        public const string CHARCODEISERR = "Message_CharCodeIsErr";
        /// <summary>Resource entry Message_ClearStatus</summary>
        public const string CLEARSTATUS = "Message_ClearStatus";
        /// <summary>Resource entry Message_CommandNum</summary>
        public const string COMMANDNUMBER = "Message_CommandNum";
        /// <summary>Resource entry Message_Compress</summary>
        public const string COMPRESS = "Message_Compress";
        /// <summary>Resource entry Message_ComputerCount</summary>
        public const string COMPUTERCOUNT = "Message_ComputerCount";
        /// <summary>Resource entry Message_ComputerId</summary>
        public const string COMPUTERID = "Message_ComputerId";
        /// <summary>Resource entry Message_ComputerIdentifier_Null</summary>
        public const string COMPUTERIDENTIFIER_NULL = "Message_ComputerIdentifier_Null";
        /// <summary>Resource entry Message_ComputerName</summary>
        public const string COMPUTERNAME = "Message_ComputerName";
        /// <summary>Resource entry Message_ComputerSearchInfoList_Null</summary>
        public const string COMPUTERSEARCHINFOLIST_NULL = "Message_ComputerSearchInfoList_Null";
        /// <summary>Resource entry Message_ContextIsNull</summary>
        public const string CONTEXTISNULL = "Message_ContextIsNull";
        /// <summary>Resource entry Message_Count</summary>
        public const string COUNT = "Message_Count";
        /// <summary>Resource entry Message_CreateFolder</summary>
        public const string CREATE_FOLDER = "Message_CreateFolder";
        /// <summary>Resource entry Message_Delete</summary>
        public const string DELETE = "Message_Delete";
        /// <summary>Resource entry Message_DetailSetInfo_Null</summary>
        public const string DETAILSETINFO_NULL = "Message_DetailSetInfo_Null";
        /// <summary>Resource entry Message_DownloadSettingInfo_Null</summary>
        public const string DOWNLOADSETTINGINFO_NULL = "Message_DownloadSettingInfo_Null";
        /// <summary>Resource entry Message_Encryption</summary>
        public const string ENCRPTION = "Message_Encryption";
        /// <summary>Resource entry Message_EndTime</summary>
        public const string ENDTIME = "Message_EndTime";
        /// <summary>Resource entry Message_ENTER</summary>
        public const string ENTER = "Message_ENTER";
        /// <summary>Resource entry Message_ErrorCode</summary>
        public const string ERRORCODE = "Message_ErrorCode";
        /// <summary>Resource entry Message_ErrorCodeFromDPMSer</summary>
        public const string ERRORCODEFROMDPMSER = "Message_ErrorCodeFromDPMSer";
        /// <summary>Resource entry Message_ErrorMessage</summary>
        public const string ERRORMESSAGE = "Message_ErrorMessage";
        /// <summary>Resource entry Message_ExecuteFileName</summary>
        public const string EXECUTEFILENAME = "Message_ExecuteFileName";
        /// <summary>Resource entry Message_ExecuteFlag</summary>
        public const string EXECUTEFLAG = "Message_ExecuteFlag";
        /// <summary>Resource entry Message_ExecuteStatus</summary>
        public const string EXECUTESTATUS = "Message_ExecuteStatus";
        /// <summary>Resource entry Message_ExecuteTime</summary>
        public const string EXECUTETIME = "Message_ExecuteTime";
        /// <summary>Resource entry Message_FileCount</summary>
        public const string FILEOCOUNT = "Message_FileCount";
        /// <summary>Resource entry Message_FileOperation</summary>
        public const string FILEOPERATION = "Message_FileOperation";
        /// <summary>Resource entry Message_FilePathDest</summary>
        public const string FILEPATHDEST = "Message_FilePathDest";
        /// <summary>Resource entry Message_FilePathSrc</summary>
        public const string FILEPATHSRC = "Message_FilePathSrc";
        /// <summary>Resource entry Message_FolderPath_NullOREmpty</summary>
        public const string FOLDERPATH_NULLOREMPTY = "Message_FolderPath_NullOREmpty";
        /// <summary>Resource entry Message_Group</summary>
        public const string GROUP = "Message_Group";
        /// <summary>Resource entry Message_GroupCount</summary>
        public const string GROUPCOUNT = "Message_GroupCount";
        /// <summary>Resource entry Message_GroupId</summary>
        public const string GROUPID = "Message_GroupId";
        /// <summary>Resource entry Message_GroupId_NullOREmpty</summary>
        public const string GROUPID_NULLOREMPTY = "Message_GroupId_NullOREmpty";
        /// <summary>Resource entry Message_GroupName</summary>
        public const string GROUPNAME = "Message_GroupName";
        /// <summary>Resource entry Message_GroupName_NullOREmpty</summary>
        public const string GROUPNAME_NULLOREMPTY = "Message_GroupName_NullOREmpty";
        /// <summary>Resource entry Message_GroupPath</summary>
        public const string GROUPPATH = "Message_GroupPath";
        /// <summary>Resource entry Message_HostName</summary>
        public const string HOSTNAME = "Message_HostName";
        /// <summary>Resource entry Message_HostName_NullOREmpty</summary>
        public const string HOSTNAME_NULLOREMPTY = "Message_HostName_NullOREmpty";
        /// <summary>Resource entry Message_ICommand_Null</summary>
        public const string ICOMMAND_NULL = "Message_ICommand_Null";
        /// <summary>Resource entry Message_IDpmManagerInfo_Null</summary>
        public const string IDPMMANAGERINFO_NULL = "Message_IDpmManagerInfo_Null";
        /// <summary>Resource entry Message_IGroupInfo_Null</summary>
        public const string IGROUPINFO_NULL = "Message_IGroupInfo_Null";
        /// <summary>Resource entry Message_IListLength</summary>
        public const string ILISTLENGTH = "Message_IListLength";
        /// <summary>Resource entry Message_ImageCount</summary>
        public const string IMAGECOUNT = "Message_ImageCount";
        /// <summary>Resource entry Message_ImageFileLen</summary>
        public const string IMAGEFILELEN = "Message_ImageFileLen";
        /// <summary>Resource entry Message_ImageFileName</summary>
        public const string IMAGEFILENAME = "Message_ImageFileName";
        /// <summary>Resource entry Message_ImageName</summary>
        public const string IMAGENAME = "Message_ImageName";
        /// <summary>Resource entry Message_ImageType</summary>
        public const string IMAGETYPE = "Message_ImageType";
        /// <summary>Resource entry Message_Initialization</summary>
        public const string INIT = "Message_Initialization";
        /// <summary>Resource entry Message_InstalledStatusKind</summary>
        public const string INSTALLEDSTATUSKIND = "Message_InstalledStatusKind";
        /// <summary>Resource entry Message_Invalid_Value</summary>
        public const string INVALID_VALUE = "Message_Invalid_Value";
        /// <summary>Resource entry Message_IP</summary>
        public const string IP = "Message_IP";
        /// <summary>Resource entry Message_Key_ASGIN</summary>
        public const string KEY_ASIGN = "Message_Key_ASGIN";
        /// <summary>Resource entry Message_Key_AUSTATUS</summary>
        public const string KEY_AUSTATUS = "Message_Key_AUSTATUS";
        /// <summary>Resource entry Message_Key_CMPCOUNT</summary>
        public const string KEY_CMPCOUNT = "Message_Key_CMPCOUNT";
        /// <summary>Resource entry Message_Key_COL</summary>
        public const string KEY_COL = "Message_Key_COL";
        /// <summary>Resource entry Message_Key_END</summary>
        public const string KEY_END = "Message_Key_END";
        /// <summary>Resource entry Message_Key_GRP</summary>
        public const string KEY_GRP = "Message_Key_GRP";
        /// <summary>Resource entry Message_Key_ICMB</summary>
        public const string KEY_ICMB = "Message_Key_ICMB";
        /// <summary>Resource entry Message_Key_Kind</summary>
        public const string KEY_KIND = "Message_Key_Kind";
        /// <summary>Resource entry Message_Key_MACADR</summary>
        public const string KEY_MACA = "Message_Key_MACADR";
        /// <summary>Resource entry Message_Key_MachineName</summary>
        public const string KEY_MACHINENAME = "Message_Key_MachineName";
        /// <summary>Resource entry Message_Key_Name</summary>
        public const string KEY_NAME = "Message_Key_Name";
        /// <summary>Resource entry Message_Key_OSNAME</summary>
        public const string KEY_OSNAME = "Message_Key_OSNAME";
        /// <summary>Resource entry Message_Key_ROW</summary>
        public const string KEY_ROW = "Message_Key_ROW";
        /// <summary>Resource entry Message_Key_SHTDWN</summary>
        public const string KEY_SHUTDOWN = "Message_Key_SHTDWN";
        /// <summary>Resource entry Message_Key_SLOT</summary>
        public const string KEY_SLOT = "Message_Key_SLOT";
        /// <summary>Resource entry Message_Key_SNAME</summary>
        public const string KEY_SNAME = "Message_Key_SNAME";
        /// <summary>Resource entry Message_Key_STS</summary>
        public const string KEY_STATUS = "Message_Key_STS";
        /// <summary>Resource entry Message_Key_UNIT</summary>
        public const string KEY_UNIT = "Message_Key_UNIT";
        /// <summary>Resource entry Message_Key_UUID</summary>
        public const string KEY_UUID = "Message_Key_UUID";
        /// <summary>Resource entry Message_LanguageCount</summary>
        public const string LANGUAGECOUNT = "Message_LanguageCount";
        /// <summary>Resource entry Message_LanguageID</summary>
        public const string LANGUAGEID = "Message_LanguageID";
        /// <summary>Resource entry Message_LEAVE</summary>
        public const string LEAVE = "Message_LEAVE";
        /// <summary>Resource entry Message_LicenseKey_Null</summary>
        public const string LICENSEKEY_NULL = "Message_LicenseKey_Null";
        /// <summary>Resource entry Message_List_ComputerIdentifier_Null</summary>
        public const string LIST_COMPUTERIDENTIFIER_NULL = "Message_List_ComputerIdentifier_Null";
        /// <summary>Resource entry Message_List_IComputerInfo_Null</summary>
        public const string LIST_ICOMPUTERINFO_NULL = "Message_List_IComputerInfo_Null";
        /// <summary>Resource entry Message_List_String_Null</summary>
        public const string LIST_STRING_NULL = "Message_List_String_Null";
        /// <summary>Resource entry Message_LockID_NullOREmpty</summary>
        public const string LOCKID_NULLOREMPTY = "Message_LockID_NullOREmpty";
        /// <summary>Resource entry Message_LogCount</summary>
        public const string LOGCOUNT = "Message_LogCount";
        /// <summary>Resource entry Message_MAC</summary>
        public const string MAC = "Message_MAC";
        /// <summary>Resource entry Message_MachineName</summary>
        public const string MACHINENAME = "Message_MachineName";
        /// <summary>Resource entry Message_MAC_NullOREmpty</summary>
        public const string MAC_NULLOREMPTY = "Message_MAC_NullOREmpty";
        /// <summary>Resource entry Message_Mode</summary>
        public const string MODE = "Message_Mode";
        /// <summary>Resource entry Message_Name_Value</summary>
        public const string NAME_VALUE = "Message_Name_Value";
        /// <summary>Resource entry Message_NewKey</summary>
        public const string NEWKEY = "Message_NewKey";
        /// <summary>Resource entry Message_NewMAC</summary>
        public const string NEWMAC = "Message_NewMAC";
        /// <summary>Resource entry Message_NewMACType</summary>
        public const string NEWMACTYPE = "Message_NewMACType";
        /// <summary>Resource entry Message_NewPassword_NullOREmpty</summary>
        public const string NEWPASSWORD_NULLOREMPTY = "Message_NewPassword_NullOREmpty";
        /// <summary>Resource entry Message_NewUUID</summary>
        public const string NEWUUID = "Message_NewUUID";
        /// <summary>Resource entry Message_OldGroupId</summary>
        public const string OLDGROUPID = "Message_OldGroupId";
        /// <summary>Resource entry Message_OldGroupId_NullOREmpty</summary>
        public const string OLDGROUPID_NULLOREMPTY = "Message_OldGroupId_NullOREmpty";
        /// <summary>Resource entry Message_OldMAC</summary>
        public const string OLDMAC = "Message_OldMAC";
        /// <summary>Resource entry Message_OldPassword_NullOREmpty</summary>
        public const string OLDPASSWORD_NULLOREMPTY = "Message_OldPassword_NullOREmpty";
        /// <summary>Resource entry Message_OldUUID</summary>
        public const string OLDUUID = "Message_OldUUID";
        /// <summary>Resource entry Message_OpType</summary>
        public const string OPTYPE = "Message_OpType";
        /// <summary>Resource entry Message_OSID</summary>
        public const string OSID = "Message_OSID";
        /// <summary>Resource entry Message_OSIDORLanguageID_NullOREmpty</summary>
        public const string OSIDORLANGUAGEID_NULLOREMPTY = "Message_OSIDORLanguageID_NullOREmpty";
        /// <summary>Resource entry Message_OSName</summary>
        public const string OSNAME = "Message_OSName";
        /// <summary>Resource entry Message_OSType</summary>
        public const string OSTYPE = "Message_OSType";
        /// <summary>Resource entry Message_OSType</summary>
        public const string OSType = "Message_OSType";
        /// <summary>Resource entry Message_PackageClientID</summary>
        public const string PACKAGECLIENTID = "Message_PackageClientID";
        /// <summary>Resource entry Message_PackageCount</summary>
        public const string PACKAGECOUNT = "Message_PackageCount";
        /// <summary>Resource entry Message_PackageID</summary>
        public const string PACKAGEID = "Message_PackageID";
        /// <summary>Resource entry Message_PackageID_NullOREmpty</summary>
        public const string PACKAGEIDID_NULLOREMPTY = "Message_PackageID_NullOREmpty";
        /// <summary>Resource entry Message_PackageIndex</summary>
        public const string PACKAGEINDEX = "Message_PackageIndex";
        /// <summary>Resource entry Message_PackageName</summary>
        public const string PACKAGENAME = "Message_PackageName";
        /// <summary>Resource entry Message_PackageServerCount</summary>
        public const string PACKAGESERVERCOUNT = "Message_PackageServerCount";
        /// <summary>Resource entry Message_PackageServerID</summary>
        public const string PACKAGESERVERID = "Message_PackageServerID";
        /// <summary>Resource entry Message_PackageServerURL</summary>
        public const string PACKAGESERVERURL = "Message_PackageServerURL";
        /// <summary>Resource entry Message_PackageType</summary>
        public const string PACKAGETYPE = "Message_PackageType";
        /// <summary>Resource entry Message_PageNumber</summary>
        public const string PAGENUMBER = "Message_PageNumber";
        /// <summary>Resource entry Message_Para</summary>
        public const string PARA = "Message_Para";
        /// <summary>Resource entry Message_Parafileinfo_Null</summary>
        public const string PARAFILEINFO_NULL = "Message_Parafileinfo_Null";
        /// <summary>Resource entry Message_Parameter</summary>
        public const string PARAMETER = "Message_Parameter";
        /// <summary>Resource entry Message_Password_Null</summary>
        public const string PASSWORD_NULL = "Message_Password_Null";
        /// <summary>Resource entry Message_Password_NullOREmpty</summary>
        public const string PASSWORD_NULLOREMPTY = "Message_Password_NullOREmpty";
        /// <summary>Resource entry Message_PrepCompInfo_Null</summary>
        public const string PREPCOMPINFO_NULL = "Message_PrepCompInfo_Null";
        /// <summary>Resource entry Message_PrepInfoLinux_Null</summary>
        public const string PREPINFOLINUX_NULL = "Message_PrepInfoLinux_Null";
        /// <summary>Resource entry Message_ReceiveBegin</summary>
        public const string RECEIVEBEGIN = "Message_ReceiveBegin";
        /// <summary>Resource entry Message_ReceivedData_Invalid</summary>
        public const string RECEIVEDDATA_INVALID = "Message_ReceivedData_Invalid";
        /// <summary>Resource entry Message_ReceiveEnd</summary>
        public const string RECEIVEEND = "Message_ReceiveEnd";
        /// <summary>Resource entry Message_ReceiveSizeZero</summary>
        public const string RECEIVESIZEZERO = "Message_ReceiveSizeZero";
        /// <summary>Resource entry Message_RecordCount</summary>
        public const string RECORDCOUNT = "Message_RecordCount";
        /// <summary>Resource entry Message_Replace</summary>
        public const string REPLACE = "Message_Replace";
        /// <summary>Resource entry Message_RequestItems</summary>
        public const string REQUESTITEMS = "Message_RequestItems";
        /// <summary>Resource entry Message_ScenarioCount</summary>
        public const string SCENARIOCOUNT = "Message_ScenarioCount";
        /// <summary>Resource entry Message_ScenarioId</summary>
        public const string SCENARIOID = "Message_ScenarioId";
        /// <summary>Resource entry Message_ScenarioId_NullOREmpty</summary>
        public const string SCENARIOID_NULLOREMPTY = "Message_ScenarioId_NullOREmpty";
        /// <summary>Resource entry Message_ScenarioInfo_Null</summary>
        public const string SCENARIOINFO_NULL = "Message_ScenarioInfo_Null";
        /// <summary>Resource entry Message_ScenarioName</summary>
        public const string SCENARIONAME = "Message_ScenarioName";
        /// <summary>Resource entry Message_ScenarioName_NullOREmpty</summary>
        public const string SCENARIONAME_NULLOREMPTY = "Message_ScenarioName_NullOREmpty";
        /// <summary>Resource entry Message_ScenarioType</summary>
        public const string SCENARIOTYPE = "Message_ScenarioType";
        /// <summary>Resource entry Message_SDDisconnectOnUnconnectedConnection</summary>
        public const string SDDISCONNECTONUNCONNECTEDCONNECTION = "Message_SDDisconnectOnUnconnectedConnection";
        /// <summary>Resource entry Message_SendBegin</summary>
        public const string SENDBEGIN = "Message_SendBegin";
        /// <summary>Resource entry Message_SendEnd</summary>
        public const string SENDEND = "Message_SendEnd";
        /// <summary>Resource entry Message_ServerName</summary>
        public const string SERVERNAME = "Message_ServerName";
        /// <summary>Resource entry Message_ServerPort</summary>
        public const string SERVERPORT = "Message_ServerPort";
        /// <summary>Resource entry Message_SessionTimeOut</summary>
        public const string SESSIONTIMEOUT = "Message_SessionTimeOut";
        /// <summary>Resource entry Message_SortKey</summary>
        public const string SORTKEY = "Message_SortKey";
        /// <summary>Resource entry Message_SrcScenarioName</summary>
        public const string SRCSCENARIONAME = "Message_SrcScenarioName";
        /// <summary>Resource entry Message_StartTime</summary>
        public const string STARTTIME = "Message_StartTime";
        /// <summary>Resource entry Message_Status</summary>
        public const string STATUS = "Message_Status";
        /// <summary>Resource entry Message_StreamIsNull</summary>
        public const string STREAMISNULL = "Message_StreamIsNull";
        /// <summary>Resource entry Message_StringLengthIsErr</summary>
        public const string STRINGLENGTHISERR = "Message_StringLengthIsErr";
        /// <summary>Resource entry Message_TrialRemainDays</summary>
        public const string TRIALREMAINDAYS = "Message_TrialRemainDays";
        /// <summary>Resource entry Message_Type_NotSupport</summary>
        public const string TYPE_NOTSUPPORT = "Message_Type_NotSupport";
        /// <summary>Resource entry Message_UpdateKey</summary>
        public const string UPDATEKEY = "Message_UpdateKey";
        /// <summary>Resource entry Message_UserName</summary>
        public const string USERNAME = "Message_UserName";
        /// <summary>Resource entry Message_UUID</summary>
        public const string UUID = "Message_UUID";
        /// <summary>Resource entry Message_UUIDORMAC_Null</summary>
        public const string UUIDORMAC_NULL = "Message_UUIDORMAC_Null";
        /// <summary>Resource entry Message_Version_Mismatch</summary>
        public const string VERSION_MISMATCH = "Message_Version_Mismatch";

        /// <summary>
        /// Reads the text of a MessagesRes entry.
        /// </summary>
        /// <param name="key">entry name (one of the constants)</param>
        /// <returns>the text, or null when the entry does not exist</returns>
        public static string GetMessageFromResource(string key)
        {
            return MessagesRes.ResourceManager.GetString(key);
        }
    }
}
