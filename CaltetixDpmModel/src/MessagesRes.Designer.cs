namespace Caltetix.Dpm.Model {
    /// <summary>
    /// ローカライズされた文字列などを検索するための、厳密に型指定されたリソース クラスです。
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class MessagesRes {

        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal MessagesRes() {
        }

        /// <summary>
        /// このクラスで使用されるキャッシュされた ResourceManager インスタンスを返します。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Caltetix.Dpm.Model.MessagesRes", typeof(MessagesRes).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        /// <summary>
        /// 現在のスレッドの CurrentUICulture プロパティをオーバーライドします。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }

        internal static string Message_AutoUpdateLogRequestKind {
            get { return ResourceManager.GetString("Message_AutoUpdateLogRequestKind", resourceCulture); }
        }

        internal static string Message_AutoUpdateOption_Null {
            get { return ResourceManager.GetString("Message_AutoUpdateOption_Null", resourceCulture); }
        }

        internal static string Message_BothUUIDAndMAC_Empty {
            get { return ResourceManager.GetString("Message_BothUUIDAndMAC_Empty", resourceCulture); }
        }

        internal static string Message_ByteCountLarge {
            get { return ResourceManager.GetString("Message_ByteCountLarge", resourceCulture); }
        }

        internal static string Message_CharCodeIsErr {
            get { return ResourceManager.GetString("Message_CharCodeIsErr", resourceCulture); }
        }

        internal static string Message_ClearStatus {
            get { return ResourceManager.GetString("Message_ClearStatus", resourceCulture); }
        }

        internal static string Message_CommandNum {
            get { return ResourceManager.GetString("Message_CommandNum", resourceCulture); }
        }

        internal static string Message_ComputerCount {
            get { return ResourceManager.GetString("Message_ComputerCount", resourceCulture); }
        }

        internal static string Message_ComputerId {
            get { return ResourceManager.GetString("Message_ComputerId", resourceCulture); }
        }

        internal static string Message_ComputerIdentifier_Null {
            get { return ResourceManager.GetString("Message_ComputerIdentifier_Null", resourceCulture); }
        }

        internal static string Message_ComputerName {
            get { return ResourceManager.GetString("Message_ComputerName", resourceCulture); }
        }

        internal static string Message_ComputerName_NullOREmpty {
            get { return ResourceManager.GetString("Message_ComputerName_NullOREmpty", resourceCulture); }
        }

        internal static string Message_ComputerSearchInfoList_Null {
            get { return ResourceManager.GetString("Message_ComputerSearchInfoList_Null", resourceCulture); }
        }

        internal static string Message_ContextIsNull {
            get { return ResourceManager.GetString("Message_ContextIsNull", resourceCulture); }
        }

        internal static string Message_Count {
            get { return ResourceManager.GetString("Message_Count", resourceCulture); }
        }

        internal static string Message_CreateFolder {
            get { return ResourceManager.GetString("Message_CreateFolder", resourceCulture); }
        }

        internal static string Message_DataIsError {
            get { return ResourceManager.GetString("Message_DataIsError", resourceCulture); }
        }

        internal static string Message_DetailSetInfo_Null {
            get { return ResourceManager.GetString("Message_DetailSetInfo_Null", resourceCulture); }
        }

        internal static string Message_DownloadSettingInfo_Null {
            get { return ResourceManager.GetString("Message_DownloadSettingInfo_Null", resourceCulture); }
        }

        internal static string Message_EndTime {
            get { return ResourceManager.GetString("Message_EndTime", resourceCulture); }
        }

        internal static string Message_ENTER {
            get { return ResourceManager.GetString("Message_ENTER", resourceCulture); }
        }

        internal static string Message_ErrorCode {
            get { return ResourceManager.GetString("Message_ErrorCode", resourceCulture); }
        }

        internal static string Message_ErrorCodeFromDPMSer {
            get { return ResourceManager.GetString("Message_ErrorCodeFromDPMSer", resourceCulture); }
        }

        internal static string Message_ErrorMessage {
            get { return ResourceManager.GetString("Message_ErrorMessage", resourceCulture); }
        }

        internal static string Message_FileCount {
            get { return ResourceManager.GetString("Message_FileCount", resourceCulture); }
        }

        internal static string Message_FolderPath_NullOREmpty {
            get { return ResourceManager.GetString("Message_FolderPath_NullOREmpty", resourceCulture); }
        }

        internal static string Message_Group {
            get { return ResourceManager.GetString("Message_Group", resourceCulture); }
        }

        internal static string Message_GroupCount {
            get { return ResourceManager.GetString("Message_GroupCount", resourceCulture); }
        }

        internal static string Message_GroupId {
            get { return ResourceManager.GetString("Message_GroupId", resourceCulture); }
        }

        internal static string Message_GroupId_NullOREmpty {
            get { return ResourceManager.GetString("Message_GroupId_NullOREmpty", resourceCulture); }
        }

        internal static string Message_GroupName {
            get { return ResourceManager.GetString("Message_GroupName", resourceCulture); }
        }

        internal static string Message_GroupName_NullOREmpty {
            get { return ResourceManager.GetString("Message_GroupName_NullOREmpty", resourceCulture); }
        }

        internal static string Message_GroupPath {
            get { return ResourceManager.GetString("Message_GroupPath", resourceCulture); }
        }

        internal static string Message_HeadIsError {
            get { return ResourceManager.GetString("Message_HeadIsError", resourceCulture); }
        }

        internal static string Message_HostName {
            get { return ResourceManager.GetString("Message_HostName", resourceCulture); }
        }

        internal static string Message_HostName_NullOREmpty {
            get { return ResourceManager.GetString("Message_HostName_NullOREmpty", resourceCulture); }
        }

        internal static string Message_ICommand_Null {
            get { return ResourceManager.GetString("Message_ICommand_Null", resourceCulture); }
        }

        internal static string Message_IDpmManagerInfo_Null {
            get { return ResourceManager.GetString("Message_IDpmManagerInfo_Null", resourceCulture); }
        }

        internal static string Message_IGroupInfo_Null {
            get { return ResourceManager.GetString("Message_IGroupInfo_Null", resourceCulture); }
        }

        internal static string Message_IListLength {
            get { return ResourceManager.GetString("Message_IListLength", resourceCulture); }
        }

        internal static string Message_ImageCount {
            get { return ResourceManager.GetString("Message_ImageCount", resourceCulture); }
        }

        internal static string Message_ImageFileName {
            get { return ResourceManager.GetString("Message_ImageFileName", resourceCulture); }
        }

        internal static string Message_ImageName {
            get { return ResourceManager.GetString("Message_ImageName", resourceCulture); }
        }

        internal static string Message_ImageType {
            get { return ResourceManager.GetString("Message_ImageType", resourceCulture); }
        }

        internal static string Message_Initialization {
            get { return ResourceManager.GetString("Message_Initialization", resourceCulture); }
        }

        internal static string Message_InstalledStatusKind {
            get { return ResourceManager.GetString("Message_InstalledStatusKind", resourceCulture); }
        }

        internal static string Message_Invalid_Value {
            get { return ResourceManager.GetString("Message_Invalid_Value", resourceCulture); }
        }

        internal static string Message_IP {
            get { return ResourceManager.GetString("Message_IP", resourceCulture); }
        }

        internal static string Message_Key_ASGIN {
            get { return ResourceManager.GetString("Message_Key_ASGIN", resourceCulture); }
        }

        internal static string Message_Key_AUSTATUS {
            get { return ResourceManager.GetString("Message_Key_AUSTATUS", resourceCulture); }
        }

        internal static string Message_Key_CMPCOUNT {
            get { return ResourceManager.GetString("Message_Key_CMPCOUNT", resourceCulture); }
        }

        internal static string Message_Key_COL {
            get { return ResourceManager.GetString("Message_Key_COL", resourceCulture); }
        }

        internal static string Message_Key_END {
            get { return ResourceManager.GetString("Message_Key_END", resourceCulture); }
        }

        internal static string Message_Key_GRP {
            get { return ResourceManager.GetString("Message_Key_GRP", resourceCulture); }
        }

        internal static string Message_Key_ICMB {
            get { return ResourceManager.GetString("Message_Key_ICMB", resourceCulture); }
        }

        internal static string Message_Key_Kind {
            get { return ResourceManager.GetString("Message_Key_Kind", resourceCulture); }
        }

        internal static string Message_Key_MACADR {
            get { return ResourceManager.GetString("Message_Key_MACADR", resourceCulture); }
        }

        internal static string Message_Key_MachineName {
            get { return ResourceManager.GetString("Message_Key_MachineName", resourceCulture); }
        }

        internal static string Message_Key_Name {
            get { return ResourceManager.GetString("Message_Key_Name", resourceCulture); }
        }

        internal static string Message_Key_OSNAME {
            get { return ResourceManager.GetString("Message_Key_OSNAME", resourceCulture); }
        }

        internal static string Message_Key_ROW {
            get { return ResourceManager.GetString("Message_Key_ROW", resourceCulture); }
        }

        internal static string Message_Key_SHTDWN {
            get { return ResourceManager.GetString("Message_Key_SHTDWN", resourceCulture); }
        }

        internal static string Message_Key_SLOT {
            get { return ResourceManager.GetString("Message_Key_SLOT", resourceCulture); }
        }

        internal static string Message_Key_SNAME {
            get { return ResourceManager.GetString("Message_Key_SNAME", resourceCulture); }
        }

        internal static string Message_Key_STS {
            get { return ResourceManager.GetString("Message_Key_STS", resourceCulture); }
        }

        internal static string Message_Key_UNIT {
            get { return ResourceManager.GetString("Message_Key_UNIT", resourceCulture); }
        }

        internal static string Message_Key_UUID {
            get { return ResourceManager.GetString("Message_Key_UUID", resourceCulture); }
        }

        internal static string Message_LanguageCount {
            get { return ResourceManager.GetString("Message_LanguageCount", resourceCulture); }
        }

        internal static string Message_LanguageID {
            get { return ResourceManager.GetString("Message_LanguageID", resourceCulture); }
        }

        internal static string Message_LEAVE {
            get { return ResourceManager.GetString("Message_LEAVE", resourceCulture); }
        }

        internal static string Message_LicenseKey_Null {
            get { return ResourceManager.GetString("Message_LicenseKey_Null", resourceCulture); }
        }

        internal static string Message_List_AutoUpdateTimeSetting {
            get { return ResourceManager.GetString("Message_List_AutoUpdateTimeSetting", resourceCulture); }
        }

        internal static string Message_List_ComputerIdentifier_Null {
            get { return ResourceManager.GetString("Message_List_ComputerIdentifier_Null", resourceCulture); }
        }

        internal static string Message_List_IComputerInfo_Null {
            get { return ResourceManager.GetString("Message_List_IComputerInfo_Null", resourceCulture); }
        }

        internal static string Message_List_String_Null {
            get { return ResourceManager.GetString("Message_List_String_Null", resourceCulture); }
        }

        internal static string Message_List_String_NullOREmpty {
            get { return ResourceManager.GetString("Message_List_String_NullOREmpty", resourceCulture); }
        }

        internal static string Message_LockID_NullOREmpty {
            get { return ResourceManager.GetString("Message_LockID_NullOREmpty", resourceCulture); }
        }

        internal static string Message_LogCount {
            get { return ResourceManager.GetString("Message_LogCount", resourceCulture); }
        }

        internal static string Message_MAC {
            get { return ResourceManager.GetString("Message_MAC", resourceCulture); }
        }

        internal static string Message_MAC_NullOREmpty {
            get { return ResourceManager.GetString("Message_MAC_NullOREmpty", resourceCulture); }
        }

        internal static string Message_Mode {
            get { return ResourceManager.GetString("Message_Mode", resourceCulture); }
        }

        internal static string Message_Name_Value {
            get { return ResourceManager.GetString("Message_Name_Value", resourceCulture); }
        }

        internal static string Message_NewPassword_NullOREmpty {
            get { return ResourceManager.GetString("Message_NewPassword_NullOREmpty", resourceCulture); }
        }

        internal static string Message_OldGroupId {
            get { return ResourceManager.GetString("Message_OldGroupId", resourceCulture); }
        }

        internal static string Message_OldGroupId_NullOREmpty {
            get { return ResourceManager.GetString("Message_OldGroupId_NullOREmpty", resourceCulture); }
        }

        internal static string Message_OldGroupName {
            get { return ResourceManager.GetString("Message_OldGroupName", resourceCulture); }
        }

        internal static string Message_OldGroupName_NullOREmpty {
            get { return ResourceManager.GetString("Message_OldGroupName_NullOREmpty", resourceCulture); }
        }

        internal static string Message_OldPassword_NullOREmpty {
            get { return ResourceManager.GetString("Message_OldPassword_NullOREmpty", resourceCulture); }
        }

        internal static string Message_OSID {
            get { return ResourceManager.GetString("Message_OSID", resourceCulture); }
        }

        internal static string Message_OSIDORLanguageID_NullOREmpty {
            get { return ResourceManager.GetString("Message_OSIDORLanguageID_NullOREmpty", resourceCulture); }
        }

        internal static string Message_OSName {
            get { return ResourceManager.GetString("Message_OSName", resourceCulture); }
        }

        internal static string Message_OSType {
            get { return ResourceManager.GetString("Message_OSType", resourceCulture); }
        }

        internal static string Message_PackageCount {
            get { return ResourceManager.GetString("Message_PackageCount", resourceCulture); }
        }

        internal static string Message_PackageID {
            get { return ResourceManager.GetString("Message_PackageID", resourceCulture); }
        }

        internal static string Message_PackageID_NullOREmpty {
            get { return ResourceManager.GetString("Message_PackageID_NullOREmpty", resourceCulture); }
        }

        internal static string Message_PackageServerCount {
            get { return ResourceManager.GetString("Message_PackageServerCount", resourceCulture); }
        }

        internal static string Message_PackageServerID {
            get { return ResourceManager.GetString("Message_PackageServerID", resourceCulture); }
        }

        internal static string Message_PackageServerURL {
            get { return ResourceManager.GetString("Message_PackageServerURL", resourceCulture); }
        }

        internal static string Message_PackageType {
            get { return ResourceManager.GetString("Message_PackageType", resourceCulture); }
        }

        internal static string Message_PageNumber {
            get { return ResourceManager.GetString("Message_PageNumber", resourceCulture); }
        }

        internal static string Message_Parafileinfo_Null {
            get { return ResourceManager.GetString("Message_Parafileinfo_Null", resourceCulture); }
        }

        internal static string Message_Password_Null {
            get { return ResourceManager.GetString("Message_Password_Null", resourceCulture); }
        }

        internal static string Message_Password_NullOREmpty {
            get { return ResourceManager.GetString("Message_Password_NullOREmpty", resourceCulture); }
        }

        internal static string Message_PrepCompInfo_Null {
            get { return ResourceManager.GetString("Message_PrepCompInfo_Null", resourceCulture); }
        }

        internal static string Message_PrepInfoLinux_Null {
            get { return ResourceManager.GetString("Message_PrepInfoLinux_Null", resourceCulture); }
        }

        internal static string Message_ReceiveBegin {
            get { return ResourceManager.GetString("Message_ReceiveBegin", resourceCulture); }
        }

        internal static string Message_ReceivedData_Invalid {
            get { return ResourceManager.GetString("Message_ReceivedData_Invalid", resourceCulture); }
        }

        internal static string Message_ReceiveEnd {
            get { return ResourceManager.GetString("Message_ReceiveEnd", resourceCulture); }
        }

        internal static string Message_ReceiveSizeZero {
            get { return ResourceManager.GetString("Message_ReceiveSizeZero", resourceCulture); }
        }

        internal static string Message_RecordCount {
            get { return ResourceManager.GetString("Message_RecordCount", resourceCulture); }
        }

        internal static string Message_ScenarioCount {
            get { return ResourceManager.GetString("Message_ScenarioCount", resourceCulture); }
        }

        internal static string Message_ScenarioId {
            get { return ResourceManager.GetString("Message_ScenarioId", resourceCulture); }
        }

        internal static string Message_ScenarioId_NullOREmpty {
            get { return ResourceManager.GetString("Message_ScenarioId_NullOREmpty", resourceCulture); }
        }

        internal static string Message_ScenarioInfo_Null {
            get { return ResourceManager.GetString("Message_ScenarioInfo_Null", resourceCulture); }
        }

        internal static string Message_ScenarioName {
            get { return ResourceManager.GetString("Message_ScenarioName", resourceCulture); }
        }

        internal static string Message_ScenarioName_NullOREmpty {
            get { return ResourceManager.GetString("Message_ScenarioName_NullOREmpty", resourceCulture); }
        }

        internal static string Message_ScenarioProgress {
            get { return ResourceManager.GetString("Message_ScenarioProgress", resourceCulture); }
        }

        internal static string Message_ScenarioType {
            get { return ResourceManager.GetString("Message_ScenarioType", resourceCulture); }
        }

        internal static string Message_SDDisconnectOnUnconnectedConnection {
            get { return ResourceManager.GetString("Message_SDDisconnectOnUnconnectedConnection", resourceCulture); }
        }

        internal static string Message_SendBegin {
            get { return ResourceManager.GetString("Message_SendBegin", resourceCulture); }
        }

        internal static string Message_SendEnd {
            get { return ResourceManager.GetString("Message_SendEnd", resourceCulture); }
        }

        internal static string Message_ServerName {
            get { return ResourceManager.GetString("Message_ServerName", resourceCulture); }
        }

        internal static string Message_ServerPort {
            get { return ResourceManager.GetString("Message_ServerPort", resourceCulture); }
        }

        internal static string Message_SessionTimeOut {
            get { return ResourceManager.GetString("Message_SessionTimeOut", resourceCulture); }
        }

        internal static string Message_SrcScenarioName {
            get { return ResourceManager.GetString("Message_SrcScenarioName", resourceCulture); }
        }

        internal static string Message_StartTime {
            get { return ResourceManager.GetString("Message_StartTime", resourceCulture); }
        }

        internal static string Message_Status {
            get { return ResourceManager.GetString("Message_Status", resourceCulture); }
        }

        internal static string Message_StreamIsNull {
            get { return ResourceManager.GetString("Message_StreamIsNull", resourceCulture); }
        }

        internal static string Message_StringLengthIsErr {
            get { return ResourceManager.GetString("Message_StringLengthIsErr", resourceCulture); }
        }

        internal static string Message_TrialRemainDays {
            get { return ResourceManager.GetString("Message_TrialRemainDays", resourceCulture); }
        }

        internal static string Message_Type_NotSupport {
            get { return ResourceManager.GetString("Message_Type_NotSupport", resourceCulture); }
        }

        internal static string Message_UnitID {
            get { return ResourceManager.GetString("Message_UnitID", resourceCulture); }
        }

        internal static string Message_UUID {
            get { return ResourceManager.GetString("Message_UUID", resourceCulture); }
        }

        internal static string Message_UUID_NullOREmpty {
            get { return ResourceManager.GetString("Message_UUID_NullOREmpty", resourceCulture); }
        }

        internal static string Message_UUIDORMAC_Null {
            get { return ResourceManager.GetString("Message_UUIDORMAC_Null", resourceCulture); }
        }

        internal static string Message_Version_Mismatch {
            get { return ResourceManager.GetString("Message_Version_Mismatch", resourceCulture); }
        }
    }
}
