namespace Resources {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class Messages {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Messages() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Resources.Messages", typeof(Messages).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        public static string ApplyObject {
            get {
                return ResourceManager.GetString("ApplyObject", resourceCulture);
            }
        }
        
        public static string Button_Add {
            get {
                return ResourceManager.GetString("Button_Add", resourceCulture);
            }
        }
        
        public static string Button_Apply {
            get {
                return ResourceManager.GetString("Button_Apply", resourceCulture);
            }
        }
        
        public static string Button_Cancel {
            get {
                return ResourceManager.GetString("Button_Cancel", resourceCulture);
            }
        }
        
        public static string Button_Close {
            get {
                return ResourceManager.GetString("Button_Close", resourceCulture);
            }
        }
        
        public static string Button_Delete {
            get {
                return ResourceManager.GetString("Button_Delete", resourceCulture);
            }
        }
        
        public static string Button_Login {
            get {
                return ResourceManager.GetString("Button_Login", resourceCulture);
            }
        }
        
        public static string Button_OK {
            get {
                return ResourceManager.GetString("Button_OK", resourceCulture);
            }
        }
        
        public static string Button_Release {
            get {
                return ResourceManager.GetString("Button_Release", resourceCulture);
            }
        }
        
        public static string Button_RunNow {
            get {
                return ResourceManager.GetString("Button_RunNow", resourceCulture);
            }
        }
        
        public static string Button_Setting {
            get {
                return ResourceManager.GetString("Button_Setting", resourceCulture);
            }
        }
        
        public static string DiskButton_Add {
            get {
                return ResourceManager.GetString("DiskButton_Add", resourceCulture);
            }
        }
        
        public static string DiskButton_Delete {
            get {
                return ResourceManager.GetString("DiskButton_Delete", resourceCulture);
            }
        }
        
        public static string DiskButton_Import {
            get {
                return ResourceManager.GetString("DiskButton_Import", resourceCulture);
            }
        }
        
        public static string Menu_Configuration {
            get {
                return ResourceManager.GetString("Menu_Configuration", resourceCulture);
            }
        }
        
        public static string Menu_Deployment {
            get {
                return ResourceManager.GetString("Menu_Deployment", resourceCulture);
            }
        }
        
        public static string Menu_Deployment_Tooltip {
            get {
                return ResourceManager.GetString("Menu_Deployment.Tooltip", resourceCulture);
            }
        }
        
        public static string Menu_Management {
            get {
                return ResourceManager.GetString("Menu_Management", resourceCulture);
            }
        }
        
        public static string Menu_Management_Tooltip {
            get {
                return ResourceManager.GetString("Menu_Management.Tooltip", resourceCulture);
            }
        }
        
        public static string Menu_Monitor {
            get {
                return ResourceManager.GetString("Menu_Monitor", resourceCulture);
            }
        }
        
        public static string Menu_Monitor_Tooltip {
            get {
                return ResourceManager.GetString("Menu_Monitor.Tooltip", resourceCulture);
            }
        }
        
        public static string Menu_Resource {
            get {
                return ResourceManager.GetString("Menu_Resource", resourceCulture);
            }
        }
        
        public static string MenuItem_Add {
            get {
                return ResourceManager.GetString("MenuItem_Add", resourceCulture);
            }
        }
        
        public static string MenuItem_AddComputer {
            get {
                return ResourceManager.GetString("MenuItem_AddComputer", resourceCulture);
            }
        }
        
        public static string MenuItem_AddDirectGroup {
            get {
                return ResourceManager.GetString("MenuItem_AddDirectGroup", resourceCulture);
            }
        }
        
        public static string MenuItem_AddGroup {
            get {
                return ResourceManager.GetString("MenuItem_AddGroup", resourceCulture);
            }
        }
        
        public static string MenuItem_AddLicense {
            get {
                return ResourceManager.GetString("MenuItem_AddLicense", resourceCulture);
            }
        }
        
        public static string MenuItem_AddNewComputer {
            get {
                return ResourceManager.GetString("MenuItem_AddNewComputer", resourceCulture);
            }
        }
        
        public static string MenuItem_AddScenario {
            get {
                return ResourceManager.GetString("MenuItem_AddScenario", resourceCulture);
            }
        }
        
        public static string MenuItem_AddUser {
            get {
                return ResourceManager.GetString("MenuItem_AddUser", resourceCulture);
            }
        }
        
        public static string MenuItem_ApplySnr {
            get {
                return ResourceManager.GetString("MenuItem_ApplySnr", resourceCulture);
            }
        }
        
        public static string MenuItem_AutoUpdate {
            get {
                return ResourceManager.GetString("MenuItem_AutoUpdate", resourceCulture);
            }
        }
        
        public static string MenuItem_AutoUpdateNotify {
            get {
                return ResourceManager.GetString("MenuItem_AutoUpdateNotify", resourceCulture);
            }
        }
        
        public static string MenuItem_AutoUpdateResultList {
            get {
                return ResourceManager.GetString("MenuItem_AutoUpdateResultList", resourceCulture);
            }
        }
        
        public static string MenuItem_Back {
            get {
                return ResourceManager.GetString("MenuItem_Back", resourceCulture);
            }
        }
        
        public static string MenuItem_BatchAssignScenario {
            get {
                return ResourceManager.GetString("MenuItem_BatchAssignScenario", resourceCulture);
            }
        }
        
        public static string MenuItem_BatchConfiguration {
            get {
                return ResourceManager.GetString("MenuItem_BatchConfiguration", resourceCulture);
            }
        }
        
        public static string MenuItem_BatchOperation {
            get {
                return ResourceManager.GetString("MenuItem_BatchOperation", resourceCulture);
            }
        }
        
        public static string MenuItem_BatchSetAutoUpdateTime {
            get {
                return ResourceManager.GetString("MenuItem_BatchSetAutoUpdateTime", resourceCulture);
            }
        }
        
        public static string MenuItem_BatchSetNetwork {
            get {
                return ResourceManager.GetString("MenuItem_BatchSetNetwork", resourceCulture);
            }
        }
        
        public static string MenuItem_ComputerInfoExport {
            get {
                return ResourceManager.GetString("MenuItem_ComputerInfoExport", resourceCulture);
            }
        }
        
        public static string MenuItem_ComputerInfoImport {
            get {
                return ResourceManager.GetString("MenuItem_ComputerInfoImport", resourceCulture);
            }
        }
        
        public static string MenuItem_CopyScenario {
            get {
                return ResourceManager.GetString("MenuItem_CopyScenario", resourceCulture);
            }
        }
        
        public static string MenuItem_CSVSave {
            get {
                return ResourceManager.GetString("MenuItem_CSVSave", resourceCulture);
            }
        }
        
        public static string MenuItem_DatSave {
            get {
                return ResourceManager.GetString("MenuItem_DatSave", resourceCulture);
            }
        }
        
        public static string MenuItem_DeleteAuLog {
            get {
                return ResourceManager.GetString("MenuItem_DeleteAuLog", resourceCulture);
            }
        }
        
        public static string MenuItem_DeleteComputer {
            get {
                return ResourceManager.GetString("MenuItem_DeleteComputer", resourceCulture);
            }
        }
        
        public static string MenuItem_DeleteDirectGroup {
            get {
                return ResourceManager.GetString("MenuItem_DeleteDirectGroup", resourceCulture);
            }
        }
        
        public static string MenuItem_DeleteFile {
            get {
                return ResourceManager.GetString("MenuItem_DeleteFile", resourceCulture);
            }
        }
        
        public static string MenuItem_DeleteGroup {
            get {
                return ResourceManager.GetString("MenuItem_DeleteGroup", resourceCulture);
            }
        }
        
        public static string MenuItem_DeleteLicense {
            get {
                return ResourceManager.GetString("MenuItem_DeleteLicense", resourceCulture);
            }
        }
        
        public static string MenuItem_DeleteNewComputer {
            get {
                return ResourceManager.GetString("MenuItem_DeleteNewComputer", resourceCulture);
            }
        }
        
        public static string MenuItem_DeletePackageWebServer {
            get {
                return ResourceManager.GetString("MenuItem_DeletePackageWebServer", resourceCulture);
            }
        }
        
        public static string MenuItem_DeleteScenario {
            get {
                return ResourceManager.GetString("MenuItem_DeleteScenario", resourceCulture);
            }
        }
        
        public static string MenuItem_DeleteUser {
            get {
                return ResourceManager.GetString("MenuItem_DeleteUser", resourceCulture);
            }
        }
        
        public static string MenuItem_DetailSet {
            get {
                return ResourceManager.GetString("MenuItem_DetailSet", resourceCulture);
            }
        }
        
        public static string MenuItem_DispatchSnr {
            get {
                return ResourceManager.GetString("MenuItem_DispatchSnr", resourceCulture);
            }
        }
        
        public static string MenuItem_DownLoadSetting {
            get {
                return ResourceManager.GetString("MenuItem_DownLoadSetting", resourceCulture);
            }
        }
        
        public static string MenuItem_Edit {
            get {
                return ResourceManager.GetString("MenuItem_Edit", resourceCulture);
            }
        }
        
        public static string MenuItem_EditComputer {
            get {
                return ResourceManager.GetString("MenuItem_EditComputer", resourceCulture);
            }
        }
        
        public static string MenuItem_EditGroup {
            get {
                return ResourceManager.GetString("MenuItem_EditGroup", resourceCulture);
            }
        }
        
        public static string MenuItem_EditPackageWebServer {
            get {
                return ResourceManager.GetString("MenuItem_EditPackageWebServer", resourceCulture);
            }
        }
        
        public static string MenuItem_EditScenario {
            get {
                return ResourceManager.GetString("MenuItem_EditScenario", resourceCulture);
            }
        }
        
        public static string MenuItem_ExecuteFile {
            get {
                return ResourceManager.GetString("MenuItem_ExecuteFile", resourceCulture);
            }
        }
        
        public static string MenuItem_ExecuteSnr {
            get {
                return ResourceManager.GetString("MenuItem_ExecuteSnr", resourceCulture);
            }
        }
        
        public static string MenuItem_ExportReport {
            get {
                return ResourceManager.GetString("MenuItem_ExportReport", resourceCulture);
            }
        }
        
        public static string MenuItem_FileOperations {
            get {
                return ResourceManager.GetString("MenuItem_FileOperations", resourceCulture);
            }
        }
        
        public static string MenuItem_FileSystem {
            get {
                return ResourceManager.GetString("MenuItem_FileSystem", resourceCulture);
            }
        }
        
        public static string MenuItem_filesystemview {
            get {
                return ResourceManager.GetString("MenuItem_filesystemview", resourceCulture);
            }
        }
        
        public static string MenuItem_FileUpLoad {
            get {
                return ResourceManager.GetString("MenuItem_FileUpLoad", resourceCulture);
            }
        }
        
        public static string MenuItem_GuardParameter {
            get {
                return ResourceManager.GetString("MenuItem_GuardParameter", resourceCulture);
            }
        }
        
        public static string MenuItem_HideHidden {
            get {
                return ResourceManager.GetString("MenuItem_HideHidden", resourceCulture);
            }
        }
        
        public static string MenuItem_HotFix {
            get {
                return ResourceManager.GetString("MenuItem_HotFix", resourceCulture);
            }
        }
        
        public static string MenuItem_HotFixApp {
            get {
                return ResourceManager.GetString("MenuItem_HotFixApp", resourceCulture);
            }
        }
        
        public static string MenuItem_MachineOtherOperations {
            get {
                return ResourceManager.GetString("MenuItem_MachineOtherOperations", resourceCulture);
            }
        }
        
        public static string MenuItem_MaxLogNum {
            get {
                return ResourceManager.GetString("MenuItem_MaxLogNum", resourceCulture);
            }
        }
        
        public static string MenuItem_MoveComputer {
            get {
                return ResourceManager.GetString("MenuItem_MoveComputer", resourceCulture);
            }
        }
        
        public static string MenuItem_MoveGroup {
            get {
                return ResourceManager.GetString("MenuItem_MoveGroup", resourceCulture);
            }
        }
        
        public static string MenuItem_MoveScenario {
            get {
                return ResourceManager.GetString("MenuItem_MoveScenario", resourceCulture);
            }
        }
        
        public static string MenuItem_NowExec {
            get {
                return ResourceManager.GetString("MenuItem_NowExec", resourceCulture);
            }
        }
        
        public static string MenuItem_Operation {
            get {
                return ResourceManager.GetString("MenuItem_Operation", resourceCulture);
            }
        }
        
        public static string MenuItem_OtherOperations {
            get {
                return ResourceManager.GetString("MenuItem_OtherOperations", resourceCulture);
            }
        }
        
        public static string MenuItem_PowerON {
            get {
                return ResourceManager.GetString("MenuItem_PowerON", resourceCulture);
            }
        }
        
        public static string MenuItem_Refresh {
            get {
                return ResourceManager.GetString("MenuItem_Refresh", resourceCulture);
            }
        }
        
        public static string MenuItem_RemoveError {
            get {
                return ResourceManager.GetString("MenuItem_RemoveError", resourceCulture);
            }
        }
        
        public static string MenuItem_RemoveInterrupt {
            get {
                return ResourceManager.GetString("MenuItem_RemoveInterrupt", resourceCulture);
            }
        }
        
        public static string MenuItem_ScenarioExecStop {
            get {
                return ResourceManager.GetString("MenuItem_ScenarioExecStop", resourceCulture);
            }
        }
        
        public static string MenuItem_ScenarioExecuteList {
            get {
                return ResourceManager.GetString("MenuItem_ScenarioExecuteList", resourceCulture);
            }
        }
        
        public static string MenuItem_ScenarioExecuteResultList {
            get {
                return ResourceManager.GetString("MenuItem_ScenarioExecuteResultList", resourceCulture);
            }
        }
        
        public static string MenuItem_Seperator {
            get {
                return ResourceManager.GetString("MenuItem_Seperator", resourceCulture);
            }
        }
        
        public static string MenuItem_SetFileOperations {
            get {
                return ResourceManager.GetString("MenuItem_SetFileOperations", resourceCulture);
            }
        }
        
        public static string MenuItem_SetFileSystem {
            get {
                return ResourceManager.GetString("MenuItem_SetFileSystem", resourceCulture);
            }
        }
        
        public static string MenuItem_SetPowerSchedule {
            get {
                return ResourceManager.GetString("MenuItem_SetPowerSchedule", resourceCulture);
            }
        }
        
        public static string MenuItem_ShowDisk {
            get {
                return ResourceManager.GetString("MenuItem_ShowDisk", resourceCulture);
            }
        }
        
        public static string MenuItem_ShowHidden {
            get {
                return ResourceManager.GetString("MenuItem_ShowHidden", resourceCulture);
            }
        }
        
        public static string MenuItem_ShowPartition {
            get {
                return ResourceManager.GetString("MenuItem_ShowPartition", resourceCulture);
            }
        }
        
        public static string MenuItem_Shutdown {
            get {
                return ResourceManager.GetString("MenuItem_Shutdown", resourceCulture);
            }
        }
        
        public static string MenuItem_StatusClear {
            get {
                return ResourceManager.GetString("MenuItem_StatusClear", resourceCulture);
            }
        }
        
        public static string MenuItem_StopSnr {
            get {
                return ResourceManager.GetString("MenuItem_StopSnr", resourceCulture);
            }
        }
        
        public static string Msg_Confirm_Action {
            get {
                return ResourceManager.GetString("Msg_Confirm_Action", resourceCulture);
            }
        }
        
        public static string Msg_Confirm_ActionComputer {
            get {
                return ResourceManager.GetString("Msg_Confirm_ActionComputer", resourceCulture);
            }
        }
        
        public static string Msg_Confirm_ActionComputers {
            get {
                return ResourceManager.GetString("Msg_Confirm_ActionComputers", resourceCulture);
            }
        }
        
        public static string Msg_Confirm_Delete {
            get {
                return ResourceManager.GetString("Msg_Confirm_Delete", resourceCulture);
            }
        }
        
        public static string Msg_Confirm_DeleteComputers {
            get {
                return ResourceManager.GetString("Msg_Confirm_DeleteComputers", resourceCulture);
            }
        }
        
        public static string Msg_Confirm_DeleteFile {
            get {
                return ResourceManager.GetString("Msg_Confirm_DeleteFile", resourceCulture);
            }
        }
        
        public static string Msg_Confirm_DeleteGroup {
            get {
                return ResourceManager.GetString("Msg_Confirm_DeleteGroup", resourceCulture);
            }
        }
        
        public static string Msg_Confirm_DeleteMultiGroup {
            get {
                return ResourceManager.GetString("Msg_Confirm_DeleteMultiGroup", resourceCulture);
            }
        }
        
        public static string Msg_Confirm_DeleteMultiSnrGroup {
            get {
                return ResourceManager.GetString("Msg_Confirm_DeleteMultiSnrGroup", resourceCulture);
            }
        }
        
        public static string Msg_Confirm_DeleteNewComputers {
            get {
                return ResourceManager.GetString("Msg_Confirm_DeleteNewComputers", resourceCulture);
            }
        }
        
        public static string Msg_Confirm_DeleteNewGroup {
            get {
                return ResourceManager.GetString("Msg_Confirm_DeleteNewGroup", resourceCulture);
            }
        }
        
        public static string Msg_Confirm_DeleteNewGroup2 {
            get {
                return ResourceManager.GetString("Msg_Confirm_DeleteNewGroup2", resourceCulture);
            }
        }
        
        public static string Msg_Confirm_DeletePackageWebServer {
            get {
                return ResourceManager.GetString("Msg_Confirm_DeletePackageWebServer", resourceCulture);
            }
        }
        
        public static string Msg_Confirm_DeleteScenario {
            get {
                return ResourceManager.GetString("Msg_Confirm_DeleteScenario", resourceCulture);
            }
        }
        
        public static string Msg_Confirm_DeleteScenarioGroup {
            get {
                return ResourceManager.GetString("Msg_Confirm_DeleteScenarioGroup", resourceCulture);
            }
        }
        
        public static string Msg_Confirm_DeleteScenarios {
            get {
                return ResourceManager.GetString("Msg_Confirm_DeleteScenarios", resourceCulture);
            }
        }
        
        public static string Msg_Confirm_DeleteUsers {
            get {
                return ResourceManager.GetString("Msg_Confirm_DeleteUsers", resourceCulture);
            }
        }
        
        public static string Msg_Confirm_Edit {
            get {
                return ResourceManager.GetString("Msg_Confirm_Edit", resourceCulture);
            }
        }
        
        public static string Msg_Confirm_Login {
            get {
                return ResourceManager.GetString("Msg_Confirm_Login", resourceCulture);
            }
        }
        
        public static string Msg_DistinctNameError {
            get {
                return ResourceManager.GetString("Msg_DistinctNameError", resourceCulture);
            }
        }
        
        public static string Msg_Error_401 {
            get {
                return ResourceManager.GetString("Msg_Error_401", resourceCulture);
            }
        }
        
        public static string Msg_Error_403 {
            get {
                return ResourceManager.GetString("Msg_Error_403", resourceCulture);
            }
        }
        
        public static string Msg_Error_404 {
            get {
                return ResourceManager.GetString("Msg_Error_404", resourceCulture);
            }
        }
        
        public static string Msg_Error_AddCMPFail {
            get {
                return ResourceManager.GetString("Msg_Error_AddCMPFail", resourceCulture);
            }
        }
        
        public static string Msg_Error_AssignScenario {
            get {
                return ResourceManager.GetString("Msg_Error_AssignScenario", resourceCulture);
            }
        }
        
        public static string Msg_Error_AssignScenarioFromScenario {
            get {
                return ResourceManager.GetString("Msg_Error_AssignScenarioFromScenario", resourceCulture);
            }
        }
        
        public static string Msg_Error_CannotAssignScenario {
            get {
                return ResourceManager.GetString("Msg_Error_CannotAssignScenario", resourceCulture);
            }
        }
        
        public static string Msg_Error_CannotBatchGroup {
            get {
                return ResourceManager.GetString("Msg_Error_CannotBatchGroup", resourceCulture);
            }
        }
        
        public static string Msg_Error_CannotGroupAction {
            get {
                return ResourceManager.GetString("Msg_Error_CannotGroupAction", resourceCulture);
            }
        }
        
        public static string Msg_Error_CannotRemoveAssignScenario {
            get {
                return ResourceManager.GetString("Msg_Error_CannotRemoveAssignScenario", resourceCulture);
            }
        }
        
        public static string Msg_Error_CannotRemoveAssignScenario2 {
            get {
                return ResourceManager.GetString("Msg_Error_CannotRemoveAssignScenario2", resourceCulture);
            }
        }
        
        public static string Msg_Error_CannotRemoveError {
            get {
                return ResourceManager.GetString("Msg_Error_CannotRemoveError", resourceCulture);
            }
        }
        
        public static string Msg_Error_CannotRemoveInterrupt {
            get {
                return ResourceManager.GetString("Msg_Error_CannotRemoveInterrupt", resourceCulture);
            }
        }
        
        public static string Msg_Error_Communication {
            get {
                return ResourceManager.GetString("Msg_Error_Communication", resourceCulture);
            }
        }
        
        public static string Msg_Error_ComputerNotShutdown {
            get {
                return ResourceManager.GetString("Msg_Error_ComputerNotShutdown", resourceCulture);
            }
        }
        
        public static string Msg_Error_DetailInfo {
            get {
                return ResourceManager.GetString("Msg_Error_DetailInfo", resourceCulture);
            }
        }
        
        public static string Msg_Error_DiskNumberSetting {
            get {
                return ResourceManager.GetString("Msg_Error_DiskNumberSetting", resourceCulture);
            }
        }
        
        public static string Msg_Error_DistinctNameNumOnly {
            get {
                return ResourceManager.GetString("Msg_Error_DistinctNameNumOnly", resourceCulture);
            }
        }
        
        public static string Msg_Error_EditCMPFail {
            get {
                return ResourceManager.GetString("Msg_Error_EditCMPFail", resourceCulture);
            }
        }
        
        public static string Msg_Error_EditMachine {
            get {
                return ResourceManager.GetString("Msg_Error_EditMachine", resourceCulture);
            }
        }
        
        public static string Msg_Error_ExecuteSnr {
            get {
                return ResourceManager.GetString("Msg_Error_ExecuteSnr", resourceCulture);
            }
        }
        
        public static string Msg_Error_ExecuteSnrs {
            get {
                return ResourceManager.GetString("Msg_Error_ExecuteSnrs", resourceCulture);
            }
        }
        
        public static string Msg_Error_ExportErrorDetailFile {
            get {
                return ResourceManager.GetString("Msg_Error_ExportErrorDetailFile", resourceCulture);
            }
        }
        
        public static string Msg_Error_Fail {
            get {
                return ResourceManager.GetString("Msg_Error_Fail", resourceCulture);
            }
        }
        
        public static string Msg_Error_filedelete {
            get {
                return ResourceManager.GetString("Msg_Error_filedelete", resourceCulture);
            }
        }
        
        public static string Msg_Error_fileexecute {
            get {
                return ResourceManager.GetString("Msg_Error_fileexecute", resourceCulture);
            }
        }
        
        public static string Msg_Error_fileoperationsdelete {
            get {
                return ResourceManager.GetString("Msg_Error_fileoperationsdelete", resourceCulture);
            }
        }
        
        public static string Msg_Error_filesystemview {
            get {
                return ResourceManager.GetString("Msg_Error_filesystemview", resourceCulture);
            }
        }
        
        public static string Msg_Error_folderexecute {
            get {
                return ResourceManager.GetString("Msg_Error_folderexecute", resourceCulture);
            }
        }
        
        public static string Msg_Error_HaveNoGroup {
            get {
                return ResourceManager.GetString("Msg_Error_HaveNoGroup", resourceCulture);
            }
        }
        
        public static string Msg_Error_HaveNoScenario {
            get {
                return ResourceManager.GetString("Msg_Error_HaveNoScenario", resourceCulture);
            }
        }
        
        public static string Msg_Error_Internal {
            get {
                return ResourceManager.GetString("Msg_Error_Internal", resourceCulture);
            }
        }
        
        public static string Msg_Error_InvalidateSelectForMove {
            get {
                return ResourceManager.GetString("Msg_Error_InvalidateSelectForMove", resourceCulture);
            }
        }
        
        public static string Msg_Error_InvalidOldPassword {
            get {
                return ResourceManager.GetString("Msg_Error_InvalidOldPassword", resourceCulture);
            }
        }
        
        public static string Msg_Error_Login {
            get {
                return ResourceManager.GetString("Msg_Error_Login", resourceCulture);
            }
        }
        
        public static string Msg_Error_MachineNameNumOnly {
            get {
                return ResourceManager.GetString("Msg_Error_MachineNameNumOnly", resourceCulture);
            }
        }
        
        public static string Msg_Error_NotJavascript {
            get {
                return ResourceManager.GetString("Msg_Error_NotJavascript", resourceCulture);
            }
        }
        
        public static string Msg_Error_NotSelectWeek {
            get {
                return ResourceManager.GetString("Msg_Error_NotSelectWeek", resourceCulture);
            }
        }
        
        public static string Msg_Error_RemoveAssignScenarios {
            get {
                return ResourceManager.GetString("Msg_Error_RemoveAssignScenarios", resourceCulture);
            }
        }
        
        public static string Msg_Error_RemoveErrors {
            get {
                return ResourceManager.GetString("Msg_Error_RemoveErrors", resourceCulture);
            }
        }
        
        public static string Msg_Error_RemoveInterrupts {
            get {
                return ResourceManager.GetString("Msg_Error_RemoveInterrupts", resourceCulture);
            }
        }
        
        public static string Msg_Error_RequestUrlNULL {
            get {
                return ResourceManager.GetString("Msg_Error_RequestUrlNULL", resourceCulture);
            }
        }
        
        public static string Msg_Error_ScenarioCopy {
            get {
                return ResourceManager.GetString("Msg_Error_ScenarioCopy", resourceCulture);
            }
        }
        
        public static string Msg_Error_ScenarioExecute {
            get {
                return ResourceManager.GetString("Msg_Error_ScenarioExecute", resourceCulture);
            }
        }
        
        public static string Msg_Error_ScenarioExecuteError {
            get {
                return ResourceManager.GetString("Msg_Error_ScenarioExecuteError", resourceCulture);
            }
        }
        
        public static string Msg_Error_ScenarioExecuteStop {
            get {
                return ResourceManager.GetString("Msg_Error_ScenarioExecuteStop", resourceCulture);
            }
        }
        
        public static string Msg_Error_ScenarioNotExecute {
            get {
                return ResourceManager.GetString("Msg_Error_ScenarioNotExecute", resourceCulture);
            }
        }
        
        public static string Msg_Error_ScenarioNotExecuteError {
            get {
                return ResourceManager.GetString("Msg_Error_ScenarioNotExecuteError", resourceCulture);
            }
        }
        
        public static string Msg_Error_ScenarioNotExecuteStop {
            get {
                return ResourceManager.GetString("Msg_Error_ScenarioNotExecuteStop", resourceCulture);
            }
        }
        
        public static string Msg_Error_ScenarioNotWakeOnLanError {
            get {
                return ResourceManager.GetString("Msg_Error_ScenarioNotWakeOnLanError", resourceCulture);
            }
        }
        
        public static string Msg_Error_SelectImageType {
            get {
                return ResourceManager.GetString("Msg_Error_SelectImageType", resourceCulture);
            }
        }
        
        public static string Msg_Error_SetPowerSchedule {
            get {
                return ResourceManager.GetString("Msg_Error_SetPowerSchedule", resourceCulture);
            }
        }
        
        public static string Msg_Error_UserNameDuplicate {
            get {
                return ResourceManager.GetString("Msg_Error_UserNameDuplicate", resourceCulture);
            }
        }
        
        public static string Msg_Error_WakeOnLanError {
            get {
                return ResourceManager.GetString("Msg_Error_WakeOnLanError", resourceCulture);
            }
        }
        
        public static string Msg_GroupNameError {
            get {
                return ResourceManager.GetString("Msg_GroupNameError", resourceCulture);
            }
        }
        
        public static string Msg_Info_NoticeInfo {
            get {
                return ResourceManager.GetString("Msg_Info_NoticeInfo", resourceCulture);
            }
        }
        
        public static string Msg_Info_NoticeInfo2 {
            get {
                return ResourceManager.GetString("Msg_Info_NoticeInfo2", resourceCulture);
            }
        }
        
        public static string Msg_MachineNameError {
            get {
                return ResourceManager.GetString("Msg_MachineNameError", resourceCulture);
            }
        }
        
        public static string Msg_PackageNameInputError {
            get {
                return ResourceManager.GetString("Msg_PackageNameInputError", resourceCulture);
            }
        }
        
        public static string Msg_PackageServerIdInputError {
            get {
                return ResourceManager.GetString("Msg_PackageServerIdInputError", resourceCulture);
            }
        }
        
        public static string Msg_PackageWebServerAddressError {
            get {
                return ResourceManager.GetString("Msg_PackageWebServerAddressError", resourceCulture);
            }
        }
        
        public static string Msg_ProxyAddressError {
            get {
                return ResourceManager.GetString("Msg_ProxyAddressError", resourceCulture);
            }
        }
        
        public static string Msg_ScenarioNameError {
            get {
                return ResourceManager.GetString("Msg_ScenarioNameError", resourceCulture);
            }
        }
        
        public static string Msg_ServerAddressError {
            get {
                return ResourceManager.GetString("Msg_ServerAddressError", resourceCulture);
            }
        }
        
        public static string Msg_Warning_CanSetMaxNumber {
            get {
                return ResourceManager.GetString("Msg_Warning_CanSetMaxNumber", resourceCulture);
            }
        }
        
        public static string Msg_Warning_DisplayCounts {
            get {
                return ResourceManager.GetString("Msg_Warning_DisplayCounts", resourceCulture);
            }
        }
        
        public static string Msg_Warning_ImageFolderConflict {
            get {
                return ResourceManager.GetString("Msg_Warning_ImageFolderConflict", resourceCulture);
            }
        }
        
        public static string Msg_Warning_InputValidIpAddress {
            get {
                return ResourceManager.GetString("Msg_Warning_InputValidIpAddress", resourceCulture);
            }
        }
        
        public static string Msg_Warning_IPAddressDeleted {
            get {
                return ResourceManager.GetString("Msg_Warning_IPAddressDeleted", resourceCulture);
            }
        }
        
        public static string Msg_Warning_KernelIDDeleted {
            get {
                return ResourceManager.GetString("Msg_Warning_KernelIDDeleted", resourceCulture);
            }
        }
        
        public static string Msg_Warning_MaskNameCheck {
            get {
                return ResourceManager.GetString("Msg_Warning_MaskNameCheck", resourceCulture);
            }
        }
        
        public static string Msg_Warning_OpenCookie {
            get {
                return ResourceManager.GetString("Msg_Warning_OpenCookie", resourceCulture);
            }
        }
        
        public static string Msg_Warning_Password {
            get {
                return ResourceManager.GetString("Msg_Warning_Password", resourceCulture);
            }
        }
        
        public static string Msg_Warning_Select {
            get {
                return ResourceManager.GetString("Msg_Warning_Select", resourceCulture);
            }
        }
        
        public static string Msg_Warning_Select_An {
            get {
                return ResourceManager.GetString("Msg_Warning_Select_An", resourceCulture);
            }
        }
        
        public static string Msg_Warning_SpecifyGatewayAgain {
            get {
                return ResourceManager.GetString("Msg_Warning_SpecifyGatewayAgain", resourceCulture);
            }
        }
        
        public static string Msg_Warning_SpecifyIntervalTime {
            get {
                return ResourceManager.GetString("Msg_Warning_SpecifyIntervalTime", resourceCulture);
            }
        }
        
        public static string Msg_Warning_SpecifyLaterPowerOnTime {
            get {
                return ResourceManager.GetString("Msg_Warning_SpecifyLaterPowerOnTime", resourceCulture);
            }
        }
        
        public static string Msg_Warning_SpecifyLaterShutdownTime {
            get {
                return ResourceManager.GetString("Msg_Warning_SpecifyLaterShutdownTime", resourceCulture);
            }
        }
        
        public static string Msg_Warning_SpecifyLaterSnrTime {
            get {
                return ResourceManager.GetString("Msg_Warning_SpecifyLaterSnrTime", resourceCulture);
            }
        }
        
        public static string Msg_Warning_SpecifyPowerOperation {
            get {
                return ResourceManager.GetString("Msg_Warning_SpecifyPowerOperation", resourceCulture);
            }
        }
        
        public static string Msg_Warning_SpecifyRestoreIPAddressAgain {
            get {
                return ResourceManager.GetString("Msg_Warning_SpecifyRestoreIPAddressAgain", resourceCulture);
            }
        }
        
        public static string Msg_Warning_SpecifySnrGrpName {
            get {
                return ResourceManager.GetString("Msg_Warning_SpecifySnrGrpName", resourceCulture);
            }
        }
        
        public static string Msg_Warning_SpecifySuitGateway {
            get {
                return ResourceManager.GetString("Msg_Warning_SpecifySuitGateway", resourceCulture);
            }
        }
        
        public static string Msg_Warning_SpecifyUpAddIPAddressAgain {
            get {
                return ResourceManager.GetString("Msg_Warning_SpecifyUpAddIPAddressAgain", resourceCulture);
            }
        }
        
        public static string Msg_Warning_SpecifyValidIPAddress {
            get {
                return ResourceManager.GetString("Msg_Warning_SpecifyValidIPAddress", resourceCulture);
            }
        }
        
        public static string Msg_Warning_SpecifyValidSubnetMask {
            get {
                return ResourceManager.GetString("Msg_Warning_SpecifyValidSubnetMask", resourceCulture);
            }
        }
        
        public static string Msg_Warning_SpecifyValidUpAppIPAddress {
            get {
                return ResourceManager.GetString("Msg_Warning_SpecifyValidUpAppIPAddress", resourceCulture);
            }
        }
        
        public static string Msg_Warning_UserName {
            get {
                return ResourceManager.GetString("Msg_Warning_UserName", resourceCulture);
            }
        }
        
        public static string MultiDiskValidator_Text {
            get {
                return ResourceManager.GetString("MultiDiskValidator.Text", resourceCulture);
            }
        }
        
        public static string PartitionButton_Add {
            get {
                return ResourceManager.GetString("PartitionButton_Add", resourceCulture);
            }
        }
        
        public static string PartitionButton_Delete {
            get {
                return ResourceManager.GetString("PartitionButton_Delete", resourceCulture);
            }
        }
        
        public static string Symbol_Seperator1 {
            get {
                return ResourceManager.GetString("Symbol_Seperator1", resourceCulture);
            }
        }
        
        public static string Text_0minite {
            get {
                return ResourceManager.GetString("Text_0minite", resourceCulture);
            }
        }
        
        public static string Text_10minite {
            get {
                return ResourceManager.GetString("Text_10minite", resourceCulture);
            }
        }
        
        public static string Text_20minite {
            get {
                return ResourceManager.GetString("Text_20minite", resourceCulture);
            }
        }
        
        public static string Text_30minite {
            get {
                return ResourceManager.GetString("Text_30minite", resourceCulture);
            }
        }
        
        public static string Text_40minite {
            get {
                return ResourceManager.GetString("Text_40minite", resourceCulture);
            }
        }
        
        public static string Text_50minite {
            get {
                return ResourceManager.GetString("Text_50minite", resourceCulture);
            }
        }
        
        public static string Text_AccessSetting {
            get {
                return ResourceManager.GetString("Text_AccessSetting", resourceCulture);
            }
        }
        
        public static string Text_Account {
            get {
                return ResourceManager.GetString("Text_Account", resourceCulture);
            }
        }
        
        public static string Text_Address {
            get {
                return ResourceManager.GetString("Text_Address", resourceCulture);
            }
        }
        
        public static string Text_AfterOperateSetting {
            get {
                return ResourceManager.GetString("Text_AfterOperateSetting", resourceCulture);
            }
        }
        
        public static string Text_Application {
            get {
                return ResourceManager.GetString("Text_Application", resourceCulture);
            }
        }
        
        public static string Text_Applied {
            get {
                return ResourceManager.GetString("Text_Applied", resourceCulture);
            }
        }
        
        public static string Text_ApplySnr {
            get {
                return ResourceManager.GetString("Text_ApplySnr", resourceCulture);
            }
        }
        
        public static string Text_AppName {
            get {
                return ResourceManager.GetString("Text_AppName", resourceCulture);
            }
        }
        
        public static string Text_AssignByEquipmentName {
            get {
                return ResourceManager.GetString("Text_AssignByEquipmentName", resourceCulture);
            }
        }
        
        public static string Text_AU {
            get {
                return ResourceManager.GetString("Text_AU", resourceCulture);
            }
        }
        
        public static string Text_AU_AutoUpdateRunError {
            get {
                return ResourceManager.GetString("Text_AU_AutoUpdateRunError", resourceCulture);
            }
        }
        
        public static string Text_AU_AutoUpdateSettingError {
            get {
                return ResourceManager.GetString("Text_AU_AutoUpdateSettingError", resourceCulture);
            }
        }
        
        public static string Text_AU_AutoUpdateTimeSetting {
            get {
                return ResourceManager.GetString("Text_AU_AutoUpdateTimeSetting", resourceCulture);
            }
        }
        
        public static string Text_AU_Cons_Off {
            get {
                return ResourceManager.GetString("Text_AU_Cons_Off", resourceCulture);
            }
        }
        
        public static string Text_AU_Everyday {
            get {
                return ResourceManager.GetString("Text_AU_Everyday", resourceCulture);
            }
        }
        
        public static string Text_AU_FileTransferring {
            get {
                return ResourceManager.GetString("Text_AU_FileTransferring", resourceCulture);
            }
        }
        
        public static string Text_AU_Fri {
            get {
                return ResourceManager.GetString("Text_AU_Fri", resourceCulture);
            }
        }
        
        public static string Text_AU_Immediately {
            get {
                return ResourceManager.GetString("Text_AU_Immediately", resourceCulture);
            }
        }
        
        public static string Text_AU_Mon {
            get {
                return ResourceManager.GetString("Text_AU_Mon", resourceCulture);
            }
        }
        
        public static string Text_AU_NextStartup {
            get {
                return ResourceManager.GetString("Text_AU_NextStartup", resourceCulture);
            }
        }
        
        public static string Text_AU_OFF_Startup {
            get {
                return ResourceManager.GetString("Text_AU_OFF_Startup", resourceCulture);
            }
        }
        
        public static string Text_AU_ON_Startup {
            get {
                return ResourceManager.GetString("Text_AU_ON_Startup", resourceCulture);
            }
        }
        
        public static string Text_AU_PackageApping {
            get {
                return ResourceManager.GetString("Text_AU_PackageApping", resourceCulture);
            }
        }
        
        public static string Text_AU_RebootWating {
            get {
                return ResourceManager.GetString("Text_AU_RebootWating", resourceCulture);
            }
        }
        
        public static string Text_AU_Sat {
            get {
                return ResourceManager.GetString("Text_AU_Sat", resourceCulture);
            }
        }
        
        public static string Text_AU_ShowConfirm {
            get {
                return ResourceManager.GetString("Text_AU_ShowConfirm", resourceCulture);
            }
        }
        
        public static string Text_AU_Sun {
            get {
                return ResourceManager.GetString("Text_AU_Sun", resourceCulture);
            }
        }
        
        public static string Text_AU_Thu {
            get {
                return ResourceManager.GetString("Text_AU_Thu", resourceCulture);
            }
        }
        
        public static string Text_AU_Tue {
            get {
                return ResourceManager.GetString("Text_AU_Tue", resourceCulture);
            }
        }
        
        public static string Text_AU_Updating {
            get {
                return ResourceManager.GetString("Text_AU_Updating", resourceCulture);
            }
        }
        
        public static string Text_AU_UserConfirming {
            get {
                return ResourceManager.GetString("Text_AU_UserConfirming", resourceCulture);
            }
        }
        
        public static string Text_AU_Wed {
            get {
                return ResourceManager.GetString("Text_AU_Wed", resourceCulture);
            }
        }
        
        public static string Text_AUApplyTiming {
            get {
                return ResourceManager.GetString("Text_AUApplyTiming", resourceCulture);
            }
        }
        
        public static string Text_AUExecuteTime {
            get {
                return ResourceManager.GetString("Text_AUExecuteTime", resourceCulture);
            }
        }
        
        public static string Text_AuLogCount {
            get {
                return ResourceManager.GetString("Text_AuLogCount", resourceCulture);
            }
        }
        
        public static string Text_AULogOffExecute {
            get {
                return ResourceManager.GetString("Text_AULogOffExecute", resourceCulture);
            }
        }
        
        public static string Text_AULogOnNoExecute {
            get {
                return ResourceManager.GetString("Text_AULogOnNoExecute", resourceCulture);
            }
        }
        
        public static string Text_AUResultTypeFormat {
            get {
                return ResourceManager.GetString("Text_AUResultTypeFormat", resourceCulture);
            }
        }
        
        public static string Text_AURetryCount {
            get {
                return ResourceManager.GetString("Text_AURetryCount", resourceCulture);
            }
        }
        
        public static string Text_AURetryInterval {
            get {
                return ResourceManager.GetString("Text_AURetryInterval", resourceCulture);
            }
        }
        
        public static string Text_AURetryIntervalUnit {
            get {
                return ResourceManager.GetString("Text_AURetryIntervalUnit", resourceCulture);
            }
        }
        
        public static string Text_AuthenticationInfo {
            get {
                return ResourceManager.GetString("Text_AuthenticationInfo", resourceCulture);
            }
        }
        
        public static string Text_Authority {
            get {
                return ResourceManager.GetString("Text_Authority", resourceCulture);
            }
        }
        
        public static string Text_AUTime {
            get {
                return ResourceManager.GetString("Text_AUTime", resourceCulture);
            }
        }
        
        public static string Text_AutoDownloadFailed {
            get {
                return ResourceManager.GetString("Text_AutoDownloadFailed", resourceCulture);
            }
        }
        
        public static string Text_AutoDownloadObject {
            get {
                return ResourceManager.GetString("Text_AutoDownloadObject", resourceCulture);
            }
        }
        
        public static string Text_AutoDownloadSuccess {
            get {
                return ResourceManager.GetString("Text_AutoDownloadSuccess", resourceCulture);
            }
        }
        
        public static string Text_AutoOSDeployMode {
            get {
                return ResourceManager.GetString("Text_AutoOSDeployMode", resourceCulture);
            }
        }
        
        public static string Text_AutoUpdate {
            get {
                return ResourceManager.GetString("Text_AutoUpdate", resourceCulture);
            }
        }
        
        public static string Text_AutoUpdateResultList {
            get {
                return ResourceManager.GetString("Text_AutoUpdateResultList", resourceCulture);
            }
        }
        
        public static string Text_BackupRestore {
            get {
                return ResourceManager.GetString("Text_BackupRestore", resourceCulture);
            }
        }
        
        public static string Text_BaseInfo {
            get {
                return ResourceManager.GetString("Text_BaseInfo", resourceCulture);
            }
        }
        
        public static string Text_BlankValue {
            get {
                return ResourceManager.GetString("Text_BlankValue", resourceCulture);
            }
        }
        
        public static string Text_Browse {
            get {
                return ResourceManager.GetString("Text_Browse", resourceCulture);
            }
        }
        
        public static string Text_BRScenarioType_Backup {
            get {
                return ResourceManager.GetString("Text_BRScenarioType_Backup", resourceCulture);
            }
        }
        
        public static string Text_BRScenarioType_RestoreMulticast {
            get {
                return ResourceManager.GetString("Text_BRScenarioType_RestoreMulticast", resourceCulture);
            }
        }
        
        public static string Text_BRScenarioType_RestoreUnicast {
            get {
                return ResourceManager.GetString("Text_BRScenarioType_RestoreUnicast", resourceCulture);
            }
        }
        
        public static string Text_CannotEdit {
            get {
                return ResourceManager.GetString("Text_CannotEdit", resourceCulture);
            }
        }
        
        public static string Text_Change {
            get {
                return ResourceManager.GetString("Text_Change", resourceCulture);
            }
        }
        
        public static string Text_CMPCount {
            get {
                return ResourceManager.GetString("Text_CMPCount", resourceCulture);
            }
        }
        
        public static string Text_CollapseAll {
            get {
                return ResourceManager.GetString("Text_CollapseAll", resourceCulture);
            }
        }
        
        public static string Text_Comma {
            get {
                return ResourceManager.GetString("Text_Comma", resourceCulture);
            }
        }
        
        public static string Text_CommandLine {
            get {
                return ResourceManager.GetString("Text_CommandLine", resourceCulture);
            }
        }
        
        public static string Text_CommandMessage {
            get {
                return ResourceManager.GetString("Text_CommandMessage", resourceCulture);
            }
        }
        
        public static string Text_Comment {
            get {
                return ResourceManager.GetString("Text_Comment", resourceCulture);
            }
        }
        
        public static string Text_Compress {
            get {
                return ResourceManager.GetString("Text_Compress", resourceCulture);
            }
        }
        
        public static string Text_CompressData {
            get {
                return ResourceManager.GetString("Text_CompressData", resourceCulture);
            }
        }
        
        public static string Text_Compression {
            get {
                return ResourceManager.GetString("Text_Compression", resourceCulture);
            }
        }
        
        public static string Text_Computer {
            get {
                return ResourceManager.GetString("Text_Computer", resourceCulture);
            }
        }
        
        public static string Text_Computer_lower {
            get {
                return ResourceManager.GetString("Text_Computer_lower", resourceCulture);
            }
        }
        
        public static string Text_ComputerName {
            get {
                return ResourceManager.GetString("Text_ComputerName", resourceCulture);
            }
        }
        
        public static string Text_ComputerStatus_Boot {
            get {
                return ResourceManager.GetString("Text_ComputerStatus_Boot", resourceCulture);
            }
        }
        
        public static string Text_ComputerStatus_Execute {
            get {
                return ResourceManager.GetString("Text_ComputerStatus_Execute", resourceCulture);
            }
        }
        
        public static string Text_ComputerStatus_ShutDown {
            get {
                return ResourceManager.GetString("Text_ComputerStatus_ShutDown", resourceCulture);
            }
        }
        
        public static string Text_ComputerStatus_SnrError {
            get {
                return ResourceManager.GetString("Text_ComputerStatus_SnrError", resourceCulture);
            }
        }
        
        public static string Text_ComputerStatus_Stop {
            get {
                return ResourceManager.GetString("Text_ComputerStatus_Stop", resourceCulture);
            }
        }
        
        public static string Text_ComputerStatus_Unknown {
            get {
                return ResourceManager.GetString("Text_ComputerStatus_Unknown", resourceCulture);
            }
        }
        
        public static string Text_ComputerStatus_WOLError {
            get {
                return ResourceManager.GetString("Text_ComputerStatus_WOLError", resourceCulture);
            }
        }
        
        public static string Text_Copy {
            get {
                return ResourceManager.GetString("Text_Copy", resourceCulture);
            }
        }
        
        public static string Text_Createdate {
            get {
                return ResourceManager.GetString("Text_Createdate", resourceCulture);
            }
        }
        
        public static string Text_CreateVerifyData {
            get {
                return ResourceManager.GetString("Text_CreateVerifyData", resourceCulture);
            }
        }
        
        public static string Text_CurrentFolder {
            get {
                return ResourceManager.GetString("Text_CurrentFolder", resourceCulture);
            }
        }
        
        public static string Text_Date {
            get {
                return ResourceManager.GetString("Text_Date", resourceCulture);
            }
        }
        
        public static string Text_DateFormat {
            get {
                return ResourceManager.GetString("Text_DateFormat", resourceCulture);
            }
        }
        
        public static string Text_DateTime {
            get {
                return ResourceManager.GetString("Text_DateTime", resourceCulture);
            }
        }
        
        public static string Text_DateTimeFormat {
            get {
                return ResourceManager.GetString("Text_DateTimeFormat", resourceCulture);
            }
        }
        
        public static string Text_Day {
            get {
                return ResourceManager.GetString("Text_Day", resourceCulture);
            }
        }
        
        public static string Text_DayOfWeek {
            get {
                return ResourceManager.GetString("Text_DayOfWeek", resourceCulture);
            }
        }
        
        public static string Text_Days {
            get {
                return ResourceManager.GetString("Text_Days", resourceCulture);
            }
        }
        
        public static string Text_Defaultgateway {
            get {
                return ResourceManager.GetString("Text_Defaultgateway", resourceCulture);
            }
        }
        
        public static string Text_DefaultPageTitle {
            get {
                return ResourceManager.GetString("Text_DefaultPageTitle", resourceCulture);
            }
        }
        
        public static string Text_DefaultParameter {
            get {
                return ResourceManager.GetString("Text_DefaultParameter", resourceCulture);
            }
        }
        
        public static string Text_DeleteFile {
            get {
                return ResourceManager.GetString("Text_DeleteFile", resourceCulture);
            }
        }
        
        public static string Text_Description {
            get {
                return ResourceManager.GetString("Text_Description", resourceCulture);
            }
        }
        
        public static string Text_DesFullSector {
            get {
                return ResourceManager.GetString("Text_DesFullSector", resourceCulture);
            }
        }
        
        public static string Text_DestDiskNumber {
            get {
                return ResourceManager.GetString("Text_DestDiskNumber", resourceCulture);
            }
        }
        
        public static string Text_DestName {
            get {
                return ResourceManager.GetString("Text_DestName", resourceCulture);
            }
        }
        
        public static string Text_DestPartitionNumber {
            get {
                return ResourceManager.GetString("Text_DestPartitionNumber", resourceCulture);
            }
        }
        
        public static string Text_Detail {
            get {
                return ResourceManager.GetString("Text_Detail", resourceCulture);
            }
        }
        
        public static string Text_DetailCodeFormat {
            get {
                return ResourceManager.GetString("Text_DetailCodeFormat", resourceCulture);
            }
        }
        
        public static string Text_DetailInfo {
            get {
                return ResourceManager.GetString("Text_DetailInfo", resourceCulture);
            }
        }
        
        public static string Text_DetailLink {
            get {
                return ResourceManager.GetString("Text_DetailLink", resourceCulture);
            }
        }
        
        public static string Text_DirectoryPermissions {
            get {
                return ResourceManager.GetString("Text_DirectoryPermissions", resourceCulture);
            }
        }
        
        public static string Text_DiskConfigurationCheck {
            get {
                return ResourceManager.GetString("Text_DiskConfigurationCheck", resourceCulture);
            }
        }
        
        public static string Text_DiskInfo {
            get {
                return ResourceManager.GetString("Text_DiskInfo", resourceCulture);
            }
        }
        
        public static string Text_DiskList {
            get {
                return ResourceManager.GetString("Text_DiskList", resourceCulture);
            }
        }
        
        public static string Text_DiskNumber {
            get {
                return ResourceManager.GetString("Text_DiskNumber", resourceCulture);
            }
        }
        
        public static string Text_DiskSetting {
            get {
                return ResourceManager.GetString("Text_DiskSetting", resourceCulture);
            }
        }
        
        public static string Text_DiskViewer {
            get {
                return ResourceManager.GetString("Text_DiskViewer", resourceCulture);
            }
        }
        
        public static string Text_DoNotCompress {
            get {
                return ResourceManager.GetString("Text_DoNotCompress", resourceCulture);
            }
        }
        
        public static string Text_DoNotSpecify {
            get {
                return ResourceManager.GetString("Text_DoNotSpecify", resourceCulture);
            }
        }
        
        public static string Text_Dot {
            get {
                return ResourceManager.GetString("Text_Dot", resourceCulture);
            }
        }
        
        public static string Text_DownLoad {
            get {
                return ResourceManager.GetString("Text_DownLoad", resourceCulture);
            }
        }
        
        public static string Text_Edit {
            get {
                return ResourceManager.GetString("Text_Edit", resourceCulture);
            }
        }
        
        public static string Text_Encryption {
            get {
                return ResourceManager.GetString("Text_Encryption", resourceCulture);
            }
        }
        
        public static string Text_End {
            get {
                return ResourceManager.GetString("Text_End", resourceCulture);
            }
        }
        
        public static string Text_EndDate {
            get {
                return ResourceManager.GetString("Text_EndDate", resourceCulture);
            }
        }
        
        public static string Text_EndDateTime {
            get {
                return ResourceManager.GetString("Text_EndDateTime", resourceCulture);
            }
        }
        
        public static string Text_EndOfMonth {
            get {
                return ResourceManager.GetString("Text_EndOfMonth", resourceCulture);
            }
        }
        
        public static string Text_Environment_Description {
            get {
                return ResourceManager.GetString("Text_Environment_Description", resourceCulture);
            }
        }
        
        public static string Text_ErrorCodeFormat {
            get {
                return ResourceManager.GetString("Text_ErrorCodeFormat", resourceCulture);
            }
        }
        
        public static string Text_EveryHour {
            get {
                return ResourceManager.GetString("Text_EveryHour", resourceCulture);
            }
        }
        
        public static string Text_EveryMonth {
            get {
                return ResourceManager.GetString("Text_EveryMonth", resourceCulture);
            }
        }
        
        public static string Text_EveryMonthDay {
            get {
                return ResourceManager.GetString("Text_EveryMonthDay", resourceCulture);
            }
        }
        
        public static string Text_EveryMonthDay1 {
            get {
                return ResourceManager.GetString("Text_EveryMonthDay1", resourceCulture);
            }
        }
        
        public static string Text_EveryMonthDay2 {
            get {
                return ResourceManager.GetString("Text_EveryMonthDay2", resourceCulture);
            }
        }
        
        public static string Text_EveryMonthDay3 {
            get {
                return ResourceManager.GetString("Text_EveryMonthDay3", resourceCulture);
            }
        }
        
        public static string Text_EveryMonthWeek {
            get {
                return ResourceManager.GetString("Text_EveryMonthWeek", resourceCulture);
            }
        }
        
        public static string Text_EveryMonthWeek1 {
            get {
                return ResourceManager.GetString("Text_EveryMonthWeek1", resourceCulture);
            }
        }
        
        public static string Text_EveryMonthWeek2 {
            get {
                return ResourceManager.GetString("Text_EveryMonthWeek2", resourceCulture);
            }
        }
        
        public static string Text_EveryMonthWeek3 {
            get {
                return ResourceManager.GetString("Text_EveryMonthWeek3", resourceCulture);
            }
        }
        
        public static string Text_ExecFile {
            get {
                return ResourceManager.GetString("Text_ExecFile", resourceCulture);
            }
        }
        
        public static string Text_Execute {
            get {
                return ResourceManager.GetString("Text_Execute", resourceCulture);
            }
        }
        
        public static string Text_ExecuteResult {
            get {
                return ResourceManager.GetString("Text_ExecuteResult", resourceCulture);
            }
        }
        
        public static string Text_ExecuteStatus {
            get {
                return ResourceManager.GetString("Text_ExecuteStatus", resourceCulture);
            }
        }
        
        public static string Text_File_lower {
            get {
                return ResourceManager.GetString("Text_File_lower", resourceCulture);
            }
        }
        
        public static string Text_FileExecutePath {
            get {
                return ResourceManager.GetString("Text_FileExecutePath", resourceCulture);
            }
        }
        
        public static string Text_FileExecuteResultList {
            get {
                return ResourceManager.GetString("Text_FileExecuteResultList", resourceCulture);
            }
        }
        
        public static string Text_FileName {
            get {
                return ResourceManager.GetString("Text_FileName", resourceCulture);
            }
        }
        
        public static string Text_FileOpeationAction {
            get {
                return ResourceManager.GetString("Text_FileOpeationAction", resourceCulture);
            }
        }
        
        public static string Text_FilePermissions {
            get {
                return ResourceManager.GetString("Text_FilePermissions", resourceCulture);
            }
        }
        
        public static string Text_FinalDownloadInfo {
            get {
                return ResourceManager.GetString("Text_FinalDownloadInfo", resourceCulture);
            }
        }
        
        public static string Text_Finish {
            get {
                return ResourceManager.GetString("Text_Finish", resourceCulture);
            }
        }
        
        public static string Text_ForceRebootBeforeExe {
            get {
                return ResourceManager.GetString("Text_ForceRebootBeforeExe", resourceCulture);
            }
        }
        
        public static string Text_FullControl {
            get {
                return ResourceManager.GetString("Text_FullControl", resourceCulture);
            }
        }
        
        public static string Text_FullSector {
            get {
                return ResourceManager.GetString("Text_FullSector", resourceCulture);
            }
        }
        
        public static string Text_Function {
            get {
                return ResourceManager.GetString("Text_Function", resourceCulture);
            }
        }
        
        public static string Text_Group {
            get {
                return ResourceManager.GetString("Text_Group", resourceCulture);
            }
        }
        
        public static string Text_Group_lower {
            get {
                return ResourceManager.GetString("Text_Group_lower", resourceCulture);
            }
        }
        
        public static string Text_GroupName {
            get {
                return ResourceManager.GetString("Text_GroupName", resourceCulture);
            }
        }
        
        public static string Text_HidePartition {
            get {
                return ResourceManager.GetString("Text_HidePartition", resourceCulture);
            }
        }
        
        public static string Text_Hotfix {
            get {
                return ResourceManager.GetString("Text_Hotfix", resourceCulture);
            }
        }
        
        public static string Text_HotfixApplication {
            get {
                return ResourceManager.GetString("Text_HotfixApplication", resourceCulture);
            }
        }
        
        public static string Text_HotfixName {
            get {
                return ResourceManager.GetString("Text_HotfixName", resourceCulture);
            }
        }
        
        public static string Text_Hour {
            get {
                return ResourceManager.GetString("Text_Hour", resourceCulture);
            }
        }
        
        public static string Text_HwSetting {
            get {
                return ResourceManager.GetString("Text_HwSetting", resourceCulture);
            }
        }
        
        public static string Text_ImageFile {
            get {
                return ResourceManager.GetString("Text_ImageFile", resourceCulture);
            }
        }
        
        public static string Text_ImageFileName {
            get {
                return ResourceManager.GetString("Text_ImageFileName", resourceCulture);
            }
        }
        
        public static string Text_ImageType_All {
            get {
                return ResourceManager.GetString("Text_ImageType_All", resourceCulture);
            }
        }
        
        public static string Text_ImageType_Backup {
            get {
                return ResourceManager.GetString("Text_ImageType_Backup", resourceCulture);
            }
        }
        
        public static string Text_ImageType_HW {
            get {
                return ResourceManager.GetString("Text_ImageType_HW", resourceCulture);
            }
        }
        
        public static string Text_ImageType_OS {
            get {
                return ResourceManager.GetString("Text_ImageType_OS", resourceCulture);
            }
        }
        
        public static string Text_ImageType_Package {
            get {
                return ResourceManager.GetString("Text_ImageType_Package", resourceCulture);
            }
        }
        
        public static string Text_Ingnore {
            get {
                return ResourceManager.GetString("Text_Ingnore", resourceCulture);
            }
        }
        
        public static string Text_InstalledServicePack {
            get {
                return ResourceManager.GetString("Text_InstalledServicePack", resourceCulture);
            }
        }
        
        public static string Text_Interval {
            get {
                return ResourceManager.GetString("Text_Interval", resourceCulture);
            }
        }
        
        public static string Text_InvaildValue {
            get {
                return ResourceManager.GetString("Text_InvaildValue", resourceCulture);
            }
        }
        
        public static string Text_IPAddress {
            get {
                return ResourceManager.GetString("Text_IPAddress", resourceCulture);
            }
        }
        
        public static string Text_IPv6Address {
            get {
                return ResourceManager.GetString("Text_IPv6Address", resourceCulture);
            }
        }
        
        public static string Text_KeywordError {
            get {
                return ResourceManager.GetString("Text_KeywordError", resourceCulture);
            }
        }
        
        public static string Text_Kind {
            get {
                return ResourceManager.GetString("Text_Kind", resourceCulture);
            }
        }
        
        public static string Text_LastMonth {
            get {
                return ResourceManager.GetString("Text_LastMonth", resourceCulture);
            }
        }
        
        public static string Text_LastWeek {
            get {
                return ResourceManager.GetString("Text_LastWeek", resourceCulture);
            }
        }
        
        public static string Text_License {
            get {
                return ResourceManager.GetString("Text_License", resourceCulture);
            }
        }
        
        public static string Text_License_Description {
            get {
                return ResourceManager.GetString("Text_License_Description", resourceCulture);
            }
        }
        
        public static string Text_License_lower {
            get {
                return ResourceManager.GetString("Text_License_lower", resourceCulture);
            }
        }
        
        public static string Text_LicenseBalanceCount {
            get {
                return ResourceManager.GetString("Text_LicenseBalanceCount", resourceCulture);
            }
        }
        
        public static string Text_LicenseCount {
            get {
                return ResourceManager.GetString("Text_LicenseCount", resourceCulture);
            }
        }
        
        public static string Text_LicenseEnough {
            get {
                return ResourceManager.GetString("Text_LicenseEnough", resourceCulture);
            }
        }
        
        public static string Text_LicenseKey {
            get {
                return ResourceManager.GetString("Text_LicenseKey", resourceCulture);
            }
        }
        
        public static string Text_LicenseLeftDate {
            get {
                return ResourceManager.GetString("Text_LicenseLeftDate", resourceCulture);
            }
        }
        
        public static string Text_LicenseName {
            get {
                return ResourceManager.GetString("Text_LicenseName", resourceCulture);
            }
        }
        
        public static string Text_LicenseUsingCount {
            get {
                return ResourceManager.GetString("Text_LicenseUsingCount", resourceCulture);
            }
        }
        
        public static string Text_LoginIP {
            get {
                return ResourceManager.GetString("Text_LoginIP", resourceCulture);
            }
        }
        
        public static string Text_LoginTime {
            get {
                return ResourceManager.GetString("Text_LoginTime", resourceCulture);
            }
        }
        
        public static string Text_LoginUser {
            get {
                return ResourceManager.GetString("Text_LoginUser", resourceCulture);
            }
        }
        
        public static string Text_LoginUser_Description {
            get {
                return ResourceManager.GetString("Text_LoginUser_Description", resourceCulture);
            }
        }
        
        public static string Text_LogKind_ATSET {
            get {
                return ResourceManager.GetString("Text_LogKind_ATSET", resourceCulture);
            }
        }
        
        public static string Text_LogKind_AU {
            get {
                return ResourceManager.GetString("Text_LogKind_AU", resourceCulture);
            }
        }
        
        public static string Text_LogKind_AUN {
            get {
                return ResourceManager.GetString("Text_LogKind_AUN", resourceCulture);
            }
        }
        
        public static string Text_LogKind_Error {
            get {
                return ResourceManager.GetString("Text_LogKind_Error", resourceCulture);
            }
        }
        
        public static string Text_LogKind_Finish {
            get {
                return ResourceManager.GetString("Text_LogKind_Finish", resourceCulture);
            }
        }
        
        public static string Text_LogKind_Warning {
            get {
                return ResourceManager.GetString("Text_LogKind_Warning", resourceCulture);
            }
        }
        
        public static string Text_Logout {
            get {
                return ResourceManager.GetString("Text_Logout", resourceCulture);
            }
        }
        
        public static string Text_LogType_ClientRefuse {
            get {
                return ResourceManager.GetString("Text_LogType_ClientRefuse", resourceCulture);
            }
        }
        
        public static string Text_LogType_Error {
            get {
                return ResourceManager.GetString("Text_LogType_Error", resourceCulture);
            }
        }
        
        public static string Text_LogType_Finish {
            get {
                return ResourceManager.GetString("Text_LogType_Finish", resourceCulture);
            }
        }
        
        public static string Text_LogType_Start {
            get {
                return ResourceManager.GetString("Text_LogType_Start", resourceCulture);
            }
        }
        
        public static string Text_LogType_Stop {
            get {
                return ResourceManager.GetString("Text_LogType_Stop", resourceCulture);
            }
        }
        
        public static string Text_LogType_TimeOut {
            get {
                return ResourceManager.GetString("Text_LogType_TimeOut", resourceCulture);
            }
        }
        
        public static string Text_MACAddress {
            get {
                return ResourceManager.GetString("Text_MACAddress", resourceCulture);
            }
        }
        
        public static string Text_Machine {
            get {
                return ResourceManager.GetString("Text_Machine", resourceCulture);
            }
        }
        
        public static string Text_MachineName {
            get {
                return ResourceManager.GetString("Text_MachineName", resourceCulture);
            }
        }
        
        public static string Text_MachineStatus {
            get {
                return ResourceManager.GetString("Text_MachineStatus", resourceCulture);
            }
        }
        
        public static string Text_MachineStatus_Unkown {
            get {
                return ResourceManager.GetString("Text_MachineStatus_Unkown", resourceCulture);
            }
        }
        
        public static string Text_ManagementFunctionList {
            get {
                return ResourceManager.GetString("Text_ManagementFunctionList", resourceCulture);
            }
        }
        
        public static string Text_ManagerServer_Description {
            get {
                return ResourceManager.GetString("Text_ManagerServer_Description", resourceCulture);
            }
        }
        
        public static string Text_MaxTargets {
            get {
                return ResourceManager.GetString("Text_MaxTargets", resourceCulture);
            }
        }
        
        public static string Text_MaxTransRate {
            get {
                return ResourceManager.GetString("Text_MaxTransRate", resourceCulture);
            }
        }
        
        public static string Text_MaxWaitTime {
            get {
                return ResourceManager.GetString("Text_MaxWaitTime", resourceCulture);
            }
        }
        
        public static string Text_MgrServer {
            get {
                return ResourceManager.GetString("Text_MgrServer", resourceCulture);
            }
        }
        
        public static string Text_ModelName {
            get {
                return ResourceManager.GetString("Text_ModelName", resourceCulture);
            }
        }
        
        public static string Text_MonitorFunctionList {
            get {
                return ResourceManager.GetString("Text_MonitorFunctionList", resourceCulture);
            }
        }
        
        public static string Text_Month {
            get {
                return ResourceManager.GetString("Text_Month", resourceCulture);
            }
        }
        
        public static string Text_MonthWeek {
            get {
                return ResourceManager.GetString("Text_MonthWeek", resourceCulture);
            }
        }
        
        public static string Text_MoveToPlace {
            get {
                return ResourceManager.GetString("Text_MoveToPlace", resourceCulture);
            }
        }
        
        public static string Text_MulticastIPAddress_Package {
            get {
                return ResourceManager.GetString("Text_MulticastIPAddress_Package", resourceCulture);
            }
        }
        
        public static string Text_MulticastIPAddress_Restore {
            get {
                return ResourceManager.GetString("Text_MulticastIPAddress_Restore", resourceCulture);
            }
        }
        
        public static string Text_MulticastTTL {
            get {
                return ResourceManager.GetString("Text_MulticastTTL", resourceCulture);
            }
        }
        
        public static string Text_MultiDisk {
            get {
                return ResourceManager.GetString("Text_MultiDisk", resourceCulture);
            }
        }
        
        public static string Text_MultiDisStartConditions {
            get {
                return ResourceManager.GetString("Text_MultiDisStartConditions", resourceCulture);
            }
        }
        
        public static string Text_Name {
            get {
                return ResourceManager.GetString("Text_Name", resourceCulture);
            }
        }
        
        public static string Text_Net_Set {
            get {
                return ResourceManager.GetString("Text_Net_Set", resourceCulture);
            }
        }
        
        public static string Text_Network {
            get {
                return ResourceManager.GetString("Text_Network", resourceCulture);
            }
        }
        
        public static string Text_NetworkBootLoader {
            get {
                return ResourceManager.GetString("Text_NetworkBootLoader", resourceCulture);
            }
        }
        
        public static string Text_NO {
            get {
                return ResourceManager.GetString("Text_NO", resourceCulture);
            }
        }
        
        public static string Text_NoCondition {
            get {
                return ResourceManager.GetString("Text_NoCondition", resourceCulture);
            }
        }
        
        public static string Text_NoticeDialogTitle {
            get {
                return ResourceManager.GetString("Text_NoticeDialogTitle", resourceCulture);
            }
        }
        
        public static string Text_NotSpecify {
            get {
                return ResourceManager.GetString("Text_NotSpecify", resourceCulture);
            }
        }
        
        public static string Text_NumberDisplay {
            get {
                return ResourceManager.GetString("Text_NumberDisplay", resourceCulture);
            }
        }
        
        public static string Text_NumberOfBackupGenerations {
            get {
                return ResourceManager.GetString("Text_NumberOfBackupGenerations", resourceCulture);
            }
        }
        
        public static string Text_OperatedObject {
            get {
                return ResourceManager.GetString("Text_OperatedObject", resourceCulture);
            }
        }
        
        public static string Text_OperationSystem {
            get {
                return ResourceManager.GetString("Text_OperationSystem", resourceCulture);
            }
        }
        
        public static string Text_OperationType {
            get {
                return ResourceManager.GetString("Text_OperationType", resourceCulture);
            }
        }
        
        public static string Text_Option {
            get {
                return ResourceManager.GetString("Text_Option", resourceCulture);
            }
        }
        
        public static string Text_OS {
            get {
                return ResourceManager.GetString("Text_OS", resourceCulture);
            }
        }
        
        public static string Text_OSLanguage {
            get {
                return ResourceManager.GetString("Text_OSLanguage", resourceCulture);
            }
        }
        
        public static string Text_OSName {
            get {
                return ResourceManager.GetString("Text_OSName", resourceCulture);
            }
        }
        
        public static string Text_OSSetting {
            get {
                return ResourceManager.GetString("Text_OSSetting", resourceCulture);
            }
        }
        
        public static string Text_OSType {
            get {
                return ResourceManager.GetString("Text_OSType", resourceCulture);
            }
        }
        
        public static string Text_Other {
            get {
                return ResourceManager.GetString("Text_Other", resourceCulture);
            }
        }
        
        public static string Text_OtherSubnet {
            get {
                return ResourceManager.GetString("Text_OtherSubnet", resourceCulture);
            }
        }
        
        public static string Text_Owner {
            get {
                return ResourceManager.GetString("Text_Owner", resourceCulture);
            }
        }
        
        public static string Text_PackageAppStatus {
            get {
                return ResourceManager.GetString("Text_PackageAppStatus", resourceCulture);
            }
        }
        
        public static string Text_PackageExecuteResultList {
            get {
                return ResourceManager.GetString("Text_PackageExecuteResultList", resourceCulture);
            }
        }
        
        public static string Text_PackageName {
            get {
                return ResourceManager.GetString("Text_PackageName", resourceCulture);
            }
        }
        
        public static string Text_PackageType_ALL {
            get {
                return ResourceManager.GetString("Text_PackageType_ALL", resourceCulture);
            }
        }
        
        public static string Text_PackageType_AppFile {
            get {
                return ResourceManager.GetString("Text_PackageType_AppFile", resourceCulture);
            }
        }
        
        public static string Text_PackageType_Application {
            get {
                return ResourceManager.GetString("Text_PackageType_Application", resourceCulture);
            }
        }
        
        public static string Text_PackageType_FileTrans {
            get {
                return ResourceManager.GetString("Text_PackageType_FileTrans", resourceCulture);
            }
        }
        
        public static string Text_PackageType_Hotfix {
            get {
                return ResourceManager.GetString("Text_PackageType_Hotfix", resourceCulture);
            }
        }
        
        public static string Text_PackageType_LinuxApp {
            get {
                return ResourceManager.GetString("Text_PackageType_LinuxApp", resourceCulture);
            }
        }
        
        public static string Text_PackageType_LinuxPatch {
            get {
                return ResourceManager.GetString("Text_PackageType_LinuxPatch", resourceCulture);
            }
        }
        
        public static string Text_PackageType_SP {
            get {
                return ResourceManager.GetString("Text_PackageType_SP", resourceCulture);
            }
        }
        
        public static string Text_PackageType_WindowsApp {
            get {
                return ResourceManager.GetString("Text_PackageType_WindowsApp", resourceCulture);
            }
        }
        
        public static string Text_Parameter {
            get {
                return ResourceManager.GetString("Text_Parameter", resourceCulture);
            }
        }
        
        public static string Text_ParameterFile {
            get {
                return ResourceManager.GetString("Text_ParameterFile", resourceCulture);
            }
        }
        
        public static string Text_ParameterFileName {
            get {
                return ResourceManager.GetString("Text_ParameterFileName", resourceCulture);
            }
        }
        
        public static string Text_ParentGroupName {
            get {
                return ResourceManager.GetString("Text_ParentGroupName", resourceCulture);
            }
        }
        
        public static string Text_PartitionNumber {
            get {
                return ResourceManager.GetString("Text_PartitionNumber", resourceCulture);
            }
        }
        
        public static string Text_Password {
            get {
                return ResourceManager.GetString("Text_Password", resourceCulture);
            }
        }
        
        public static string Text_PerformAfterDistribution {
            get {
                return ResourceManager.GetString("Text_PerformAfterDistribution", resourceCulture);
            }
        }
        
        public static string Text_PerformAtNextStartup {
            get {
                return ResourceManager.GetString("Text_PerformAtNextStartup", resourceCulture);
            }
        }
        
        public static string Text_PkgStatus_Apply {
            get {
                return ResourceManager.GetString("Text_PkgStatus_Apply", resourceCulture);
            }
        }
        
        public static string Text_PkgStatus_NotApply {
            get {
                return ResourceManager.GetString("Text_PkgStatus_NotApply", resourceCulture);
            }
        }
        
        public static string Text_PkgStatus_NotFit {
            get {
                return ResourceManager.GetString("Text_PkgStatus_NotFit", resourceCulture);
            }
        }
        
        public static string Text_PkgStatus_Unkown {
            get {
                return ResourceManager.GetString("Text_PkgStatus_Unkown", resourceCulture);
            }
        }
        
        public static string Text_Port {
            get {
                return ResourceManager.GetString("Text_Port", resourceCulture);
            }
        }
        
        public static string Text_PowerMngSchedule {
            get {
                return ResourceManager.GetString("Text_PowerMngSchedule", resourceCulture);
            }
        }
        
        public static string Text_PowerSchedule {
            get {
                return ResourceManager.GetString("Text_PowerSchedule", resourceCulture);
            }
        }
        
        public static string Text_PowerStatus {
            get {
                return ResourceManager.GetString("Text_PowerStatus", resourceCulture);
            }
        }
        
        public static string Text_Processingmode {
            get {
                return ResourceManager.GetString("Text_Processingmode", resourceCulture);
            }
        }
        
        public static string Text_Property {
            get {
                return ResourceManager.GetString("Text_Property", resourceCulture);
            }
        }
        
        public static string Text_Proxy {
            get {
                return ResourceManager.GetString("Text_Proxy", resourceCulture);
            }
        }
        
        public static string Text_PWD_Mask {
            get {
                return ResourceManager.GetString("Text_PWD_Mask", resourceCulture);
            }
        }
        
        public static string Text_Read {
            get {
                return ResourceManager.GetString("Text_Read", resourceCulture);
            }
        }
        
        public static string Text_ReadExecute {
            get {
                return ResourceManager.GetString("Text_ReadExecute", resourceCulture);
            }
        }
        
        public static string Text_ReflectDirectComputer {
            get {
                return ResourceManager.GetString("Text_ReflectDirectComputer", resourceCulture);
            }
        }
        
        public static string Text_ReflectSubCMP {
            get {
                return ResourceManager.GetString("Text_ReflectSubCMP", resourceCulture);
            }
        }
        
        public static string Text_ReflectSubCMPAndGroup {
            get {
                return ResourceManager.GetString("Text_ReflectSubCMPAndGroup", resourceCulture);
            }
        }
        
        public static string Text_RefreshTree {
            get {
                return ResourceManager.GetString("Text_RefreshTree", resourceCulture);
            }
        }
        
        public static string Text_RegistDate {
            get {
                return ResourceManager.GetString("Text_RegistDate", resourceCulture);
            }
        }
        
        public static string Text_RegisterComputerAUSetting {
            get {
                return ResourceManager.GetString("Text_RegisterComputerAUSetting", resourceCulture);
            }
        }
        
        public static string Text_RegistLicense {
            get {
                return ResourceManager.GetString("Text_RegistLicense", resourceCulture);
            }
        }
        
        public static string Text_ReleaseDate {
            get {
                return ResourceManager.GetString("Text_ReleaseDate", resourceCulture);
            }
        }
        
        public static string Text_Replace {
            get {
                return ResourceManager.GetString("Text_Replace", resourceCulture);
            }
        }
        
        public static string Text_Resource {
            get {
                return ResourceManager.GetString("Text_Resource", resourceCulture);
            }
        }
        
        public static string Text_ResourceNum {
            get {
                return ResourceManager.GetString("Text_ResourceNum", resourceCulture);
            }
        }
        
        public static string Text_RestartAfterApplying {
            get {
                return ResourceManager.GetString("Text_RestartAfterApplying", resourceCulture);
            }
        }
        
        public static string Text_RunStatus {
            get {
                return ResourceManager.GetString("Text_RunStatus", resourceCulture);
            }
        }
        
        public static string Text_SameName {
            get {
                return ResourceManager.GetString("Text_SameName", resourceCulture);
            }
        }
        
        public static string Text_SameSubnet {
            get {
                return ResourceManager.GetString("Text_SameSubnet", resourceCulture);
            }
        }
        
        public static string Text_SaveInfo {
            get {
                return ResourceManager.GetString("Text_SaveInfo", resourceCulture);
            }
        }
        
        public static string Text_Scenario {
            get {
                return ResourceManager.GetString("Text_Scenario", resourceCulture);
            }
        }
        
        public static string Text_Scenario_lower {
            get {
                return ResourceManager.GetString("Text_Scenario_lower", resourceCulture);
            }
        }
        
        public static string Text_ScenarioExecuteList {
            get {
                return ResourceManager.GetString("Text_ScenarioExecuteList", resourceCulture);
            }
        }
        
        public static string Text_ScenarioExecuteResultList {
            get {
                return ResourceManager.GetString("Text_ScenarioExecuteResultList", resourceCulture);
            }
        }
        
        public static string Text_ScenarioExecutionStatus {
            get {
                return ResourceManager.GetString("Text_ScenarioExecutionStatus", resourceCulture);
            }
        }
        
        public static string Text_ScenarioGroup {
            get {
                return ResourceManager.GetString("Text_ScenarioGroup", resourceCulture);
            }
        }
        
        public static string Text_ScenarioGroup_lower {
            get {
                return ResourceManager.GetString("Text_ScenarioGroup_lower", resourceCulture);
            }
        }
        
        public static string Text_ScenarioName {
            get {
                return ResourceManager.GetString("Text_ScenarioName", resourceCulture);
            }
        }
        
        public static string Text_ScenarioScheclule {
            get {
                return ResourceManager.GetString("Text_ScenarioScheclule", resourceCulture);
            }
        }
        
        public static string Text_ScenarioSchedule {
            get {
                return ResourceManager.GetString("Text_ScenarioSchedule", resourceCulture);
            }
        }
        
        public static string Text_ScenarioScheduleTime {
            get {
                return ResourceManager.GetString("Text_ScenarioScheduleTime", resourceCulture);
            }
        }
        
        public static string Text_ScenarioSetting {
            get {
                return ResourceManager.GetString("Text_ScenarioSetting", resourceCulture);
            }
        }
        
        public static string Text_ScenarioType_Backup {
            get {
                return ResourceManager.GetString("Text_ScenarioType_Backup", resourceCulture);
            }
        }
        
        public static string Text_ScenarioType_Disk {
            get {
                return ResourceManager.GetString("Text_ScenarioType_Disk", resourceCulture);
            }
        }
        
        public static string Text_ScenarioType_HWInfo {
            get {
                return ResourceManager.GetString("Text_ScenarioType_HWInfo", resourceCulture);
            }
        }
        
        public static string Text_ScenarioType_Restore {
            get {
                return ResourceManager.GetString("Text_ScenarioType_Restore", resourceCulture);
            }
        }
        
        public static string Text_ScenarioType_Soft {
            get {
                return ResourceManager.GetString("Text_ScenarioType_Soft", resourceCulture);
            }
        }
        
        public static string Text_Schedule_Day {
            get {
                return ResourceManager.GetString("Text_Schedule_Day", resourceCulture);
            }
        }
        
        public static string Text_Schedule_ForceShutdown {
            get {
                return ResourceManager.GetString("Text_Schedule_ForceShutdown", resourceCulture);
            }
        }
        
        public static string Text_Schedule_Hour {
            get {
                return ResourceManager.GetString("Text_Schedule_Hour", resourceCulture);
            }
        }
        
        public static string Text_Schedule_Minute {
            get {
                return ResourceManager.GetString("Text_Schedule_Minute", resourceCulture);
            }
        }
        
        public static string Text_Schedule_Month {
            get {
                return ResourceManager.GetString("Text_Schedule_Month", resourceCulture);
            }
        }
        
        public static string Text_Schedule_MonthDayFormat {
            get {
                return ResourceManager.GetString("Text_Schedule_MonthDayFormat", resourceCulture);
            }
        }
        
        public static string Text_Schedule_MonthEndDayFormat {
            get {
                return ResourceManager.GetString("Text_Schedule_MonthEndDayFormat", resourceCulture);
            }
        }
        
        public static string Text_Schedule_Once {
            get {
                return ResourceManager.GetString("Text_Schedule_Once", resourceCulture);
            }
        }
        
        public static string Text_Schedule_PowerON {
            get {
                return ResourceManager.GetString("Text_Schedule_PowerON", resourceCulture);
            }
        }
        
        public static string Text_Schedule_Shutdown {
            get {
                return ResourceManager.GetString("Text_Schedule_Shutdown", resourceCulture);
            }
        }
        
        public static string Text_Schedule_SpecifyDay {
            get {
                return ResourceManager.GetString("Text_Schedule_SpecifyDay", resourceCulture);
            }
        }
        
        public static string Text_Schedule_Year {
            get {
                return ResourceManager.GetString("Text_Schedule_Year", resourceCulture);
            }
        }
        
        public static string Text_ScheduleNone {
            get {
                return ResourceManager.GetString("Text_ScheduleNone", resourceCulture);
            }
        }
        
        public static string Text_ScheduleType_Daily {
            get {
                return ResourceManager.GetString("Text_ScheduleType_Daily", resourceCulture);
            }
        }
        
        public static string Text_ScheduleType_Monthly {
            get {
                return ResourceManager.GetString("Text_ScheduleType_Monthly", resourceCulture);
            }
        }
        
        public static string Text_ScheduleType_Once {
            get {
                return ResourceManager.GetString("Text_ScheduleType_Once", resourceCulture);
            }
        }
        
        public static string Text_ScheduleType_Weekly {
            get {
                return ResourceManager.GetString("Text_ScheduleType_Weekly", resourceCulture);
            }
        }
        
        public static string Text_SearchCondition {
            get {
                return ResourceManager.GetString("Text_SearchCondition", resourceCulture);
            }
        }
        
        public static string Text_Select {
            get {
                return ResourceManager.GetString("Text_Select", resourceCulture);
            }
        }
        
        public static string Text_SerialNumber {
            get {
                return ResourceManager.GetString("Text_SerialNumber", resourceCulture);
            }
        }
        
        public static string Text_Server_lower {
            get {
                return ResourceManager.GetString("Text_Server_lower", resourceCulture);
            }
        }
        
        public static string Text_ServerAddress {
            get {
                return ResourceManager.GetString("Text_ServerAddress", resourceCulture);
            }
        }
        
        public static string Text_ServerID {
            get {
                return ResourceManager.GetString("Text_ServerID", resourceCulture);
            }
        }
        
        public static string Text_ServicePack {
            get {
                return ResourceManager.GetString("Text_ServicePack", resourceCulture);
            }
        }
        
        public static string Text_ServicePackHotfix {
            get {
                return ResourceManager.GetString("Text_ServicePackHotfix", resourceCulture);
            }
        }
        
        public static string Text_Set_HardWare1 {
            get {
                return ResourceManager.GetString("Text_Set_HardWare1", resourceCulture);
            }
        }
        
        public static string Text_Set_HardWare2 {
            get {
                return ResourceManager.GetString("Text_Set_HardWare2", resourceCulture);
            }
        }
        
        public static string Text_Set_HardWare3 {
            get {
                return ResourceManager.GetString("Text_Set_HardWare3", resourceCulture);
            }
        }
        
        public static string Text_Set_HardWare4 {
            get {
                return ResourceManager.GetString("Text_Set_HardWare4", resourceCulture);
            }
        }
        
        public static string Text_Set_HardWare5 {
            get {
                return ResourceManager.GetString("Text_Set_HardWare5", resourceCulture);
            }
        }
        
        public static string Text_Set_HardWare6 {
            get {
                return ResourceManager.GetString("Text_Set_HardWare6", resourceCulture);
            }
        }
        
        public static string Text_Set_HardWare7 {
            get {
                return ResourceManager.GetString("Text_Set_HardWare7", resourceCulture);
            }
        }
        
        public static string Text_Set_HardWare8 {
            get {
                return ResourceManager.GetString("Text_Set_HardWare8", resourceCulture);
            }
        }
        
        public static string Text_Setting {
            get {
                return ResourceManager.GetString("Text_Setting", resourceCulture);
            }
        }
        
        public static string Text_SingleDisk {
            get {
                return ResourceManager.GetString("Text_SingleDisk", resourceCulture);
            }
        }
        
        public static string Text_Size {
            get {
                return ResourceManager.GetString("Text_Size", resourceCulture);
            }
        }
        
        public static string Text_SnrCount {
            get {
                return ResourceManager.GetString("Text_SnrCount", resourceCulture);
            }
        }
        
        public static string Text_Specify {
            get {
                return ResourceManager.GetString("Text_Specify", resourceCulture);
            }
        }
        
        public static string Text_SpecifyEntireDisk {
            get {
                return ResourceManager.GetString("Text_SpecifyEntireDisk", resourceCulture);
            }
        }
        
        public static string Text_SpecifyPartition {
            get {
                return ResourceManager.GetString("Text_SpecifyPartition", resourceCulture);
            }
        }
        
        public static string Text_SpecifyUpdateExeCondition {
            get {
                return ResourceManager.GetString("Text_SpecifyUpdateExeCondition", resourceCulture);
            }
        }
        
        public static string Text_SpecifyUpdateExeTiming {
            get {
                return ResourceManager.GetString("Text_SpecifyUpdateExeTiming", resourceCulture);
            }
        }
        
        public static string Text_SPHotfix {
            get {
                return ResourceManager.GetString("Text_SPHotfix", resourceCulture);
            }
        }
        
        public static string Text_SPHotfixLinuxPatch {
            get {
                return ResourceManager.GetString("Text_SPHotfixLinuxPatch", resourceCulture);
            }
        }
        
        public static string Text_SrcDiskNumber {
            get {
                return ResourceManager.GetString("Text_SrcDiskNumber", resourceCulture);
            }
        }
        
        public static string Text_SrcFullSector {
            get {
                return ResourceManager.GetString("Text_SrcFullSector", resourceCulture);
            }
        }
        
        public static string Text_SrcName {
            get {
                return ResourceManager.GetString("Text_SrcName", resourceCulture);
            }
        }
        
        public static string Text_SrcPartitionNumber {
            get {
                return ResourceManager.GetString("Text_SrcPartitionNumber", resourceCulture);
            }
        }
        
        public static string Text_Start {
            get {
                return ResourceManager.GetString("Text_Start", resourceCulture);
            }
        }
        
        public static string Text_StartDate {
            get {
                return ResourceManager.GetString("Text_StartDate", resourceCulture);
            }
        }
        
        public static string Text_StartDateTime {
            get {
                return ResourceManager.GetString("Text_StartDateTime", resourceCulture);
            }
        }
        
        public static string Text_StartMonth {
            get {
                return ResourceManager.GetString("Text_StartMonth", resourceCulture);
            }
        }
        
        public static string Text_Status {
            get {
                return ResourceManager.GetString("Text_Status", resourceCulture);
            }
        }
        
        public static string Text_SubgroupCount {
            get {
                return ResourceManager.GetString("Text_SubgroupCount", resourceCulture);
            }
        }
        
        public static string Text_SubnetMask {
            get {
                return ResourceManager.GetString("Text_SubnetMask", resourceCulture);
            }
        }
        
        public static string Text_TableTitle_ComputerList {
            get {
                return ResourceManager.GetString("Text_TableTitle_ComputerList", resourceCulture);
            }
        }
        
        public static string Text_Time {
            get {
                return ResourceManager.GetString("Text_Time", resourceCulture);
            }
        }
        
        public static string Text_Time2 {
            get {
                return ResourceManager.GetString("Text_Time2", resourceCulture);
            }
        }
        
        public static string Text_TransRate {
            get {
                return ResourceManager.GetString("Text_TransRate", resourceCulture);
            }
        }
        
        public static string Text_TransUseMulticast {
            get {
                return ResourceManager.GetString("Text_TransUseMulticast", resourceCulture);
            }
        }
        
        public static string Text_TransUseUnicast {
            get {
                return ResourceManager.GetString("Text_TransUseUnicast", resourceCulture);
            }
        }
        
        public static string Text_TurnOffAfterExe {
            get {
                return ResourceManager.GetString("Text_TurnOffAfterExe", resourceCulture);
            }
        }
        
        public static string Text_Type {
            get {
                return ResourceManager.GetString("Text_Type", resourceCulture);
            }
        }
        
        public static string Text_Unkown {
            get {
                return ResourceManager.GetString("Text_Unkown", resourceCulture);
            }
        }
        
        public static string Text_Unused {
            get {
                return ResourceManager.GetString("Text_Unused", resourceCulture);
            }
        }
        
        public static string Text_Update_App {
            get {
                return ResourceManager.GetString("Text_Update_App", resourceCulture);
            }
        }
        
        public static string Text_UpdateAuthorize_Label {
            get {
                return ResourceManager.GetString("Text_UpdateAuthorize_Label", resourceCulture);
            }
        }
        
        public static string Text_Updatedate {
            get {
                return ResourceManager.GetString("Text_Updatedate", resourceCulture);
            }
        }
        
        public static string Text_UpdatePassword {
            get {
                return ResourceManager.GetString("Text_UpdatePassword", resourceCulture);
            }
        }
        
        public static string Text_Used {
            get {
                return ResourceManager.GetString("Text_Used", resourceCulture);
            }
        }
        
        public static string Text_UseDefaultValue {
            get {
                return ResourceManager.GetString("Text_UseDefaultValue", resourceCulture);
            }
        }
        
        public static string Text_UseProxy {
            get {
                return ResourceManager.GetString("Text_UseProxy", resourceCulture);
            }
        }
        
        public static string Text_User {
            get {
                return ResourceManager.GetString("Text_User", resourceCulture);
            }
        }
        
        public static string Text_User_Administrator {
            get {
                return ResourceManager.GetString("Text_User_Administrator", resourceCulture);
            }
        }
        
        public static string Text_User_Builtin {
            get {
                return ResourceManager.GetString("Text_User_Builtin", resourceCulture);
            }
        }
        
        public static string Text_User_Builtin_Description {
            get {
                return ResourceManager.GetString("Text_User_Builtin_Description", resourceCulture);
            }
        }
        
        public static string Text_User_Description {
            get {
                return ResourceManager.GetString("Text_User_Description", resourceCulture);
            }
        }
        
        public static string Text_User_lower {
            get {
                return ResourceManager.GetString("Text_User_lower", resourceCulture);
            }
        }
        
        public static string Text_User_PowerUser {
            get {
                return ResourceManager.GetString("Text_User_PowerUser", resourceCulture);
            }
        }
        
        public static string Text_User_User {
            get {
                return ResourceManager.GetString("Text_User_User", resourceCulture);
            }
        }
        
        public static string Text_UserAuthorize {
            get {
                return ResourceManager.GetString("Text_UserAuthorize", resourceCulture);
            }
        }
        
        public static string Text_UserName {
            get {
                return ResourceManager.GetString("Text_UserName", resourceCulture);
            }
        }
        
        public static string Text_UUID {
            get {
                return ResourceManager.GetString("Text_UUID", resourceCulture);
            }
        }
        
        public static string Text_UUIDOrMAC {
            get {
                return ResourceManager.GetString("Text_UUIDOrMAC", resourceCulture);
            }
        }
        
        public static string Text_ValidSector {
            get {
                return ResourceManager.GetString("Text_ValidSector", resourceCulture);
            }
        }
        
        public static string Text_WarningFileNameMessage {
            get {
                return ResourceManager.GetString("Text_WarningFileNameMessage", resourceCulture);
            }
        }
        
        public static string Text_WarningParaMessage {
            get {
                return ResourceManager.GetString("Text_WarningParaMessage", resourceCulture);
            }
        }
        
        public static string Text_Week_Fri {
            get {
                return ResourceManager.GetString("Text_Week_Fri", resourceCulture);
            }
        }
        
        public static string Text_Week_Mon {
            get {
                return ResourceManager.GetString("Text_Week_Mon", resourceCulture);
            }
        }
        
        public static string Text_Week_Sat {
            get {
                return ResourceManager.GetString("Text_Week_Sat", resourceCulture);
            }
        }
        
        public static string Text_Week_Sun {
            get {
                return ResourceManager.GetString("Text_Week_Sun", resourceCulture);
            }
        }
        
        public static string Text_Week_Thu {
            get {
                return ResourceManager.GetString("Text_Week_Thu", resourceCulture);
            }
        }
        
        public static string Text_Week_Tue {
            get {
                return ResourceManager.GetString("Text_Week_Tue", resourceCulture);
            }
        }
        
        public static string Text_Week_Wed {
            get {
                return ResourceManager.GetString("Text_Week_Wed", resourceCulture);
            }
        }
        
        public static string Text_Write {
            get {
                return ResourceManager.GetString("Text_Write", resourceCulture);
            }
        }
        
        public static string Text_Yes {
            get {
                return ResourceManager.GetString("Text_Yes", resourceCulture);
            }
        }
        
        public static string Title_SeceltScenario {
            get {
                return ResourceManager.GetString("Title_SeceltScenario", resourceCulture);
            }
        }
        
        public static string TreeNode_Monitor_Root {
            get {
                return ResourceManager.GetString("TreeNode_Monitor_Root", resourceCulture);
            }
        }
        
        public static string TreeNode_Resource_ComputerGroupRoot {
            get {
                return ResourceManager.GetString("TreeNode_Resource_ComputerGroupRoot", resourceCulture);
            }
        }
        
        public static string TreeNode_Resource_Image {
            get {
                return ResourceManager.GetString("TreeNode_Resource_Image", resourceCulture);
            }
        }
        
        public static string TreeNode_Resource_NewComputerGroup {
            get {
                return ResourceManager.GetString("TreeNode_Resource_NewComputerGroup", resourceCulture);
            }
        }
        
        public static string TreeNode_Resource_ScenarioGroupRoot {
            get {
                return ResourceManager.GetString("TreeNode_Resource_ScenarioGroupRoot", resourceCulture);
            }
        }
    }
}
