/*
 * Holds the string constants that pages and their action handlers share. Each class names one
 * page, inherits the common verbs from BaseAction and adds its own action codes and URLs. WEBURL
 * and ACTIONURL are relative to the application root with no leading slash, the same form
 * GetPagePath produces. VIRTUAL_ACTIONURL adds the ~/ prefix that VirtualPathUtility.ToAbsolute
 * expects, as Page_PreLoad uses with LoginAction. No class has behaviour; everything is a
 * compile-time constant.
 */
namespace WebConsole.Dpm.Util
{
    public class MachineCSVFileVersion
    {
        public const string VERSION1_0 = "1.0";
    }

    public class BaseAction
    {
        /// <summary>
        /// Common verbs inherited by every action class. Because they are const, the values are
        /// compiled into each caller, so changing one requires rebuilding every assembly that uses
        /// it.
        /// </summary>
        public const string SHOW = "show";
        public const string EDIT = "edit";
        public const string ADD = "add";
        public const string DELETE = "delete";
        public const string SUBMIT = "submit";
        public const string REFRESH = "refresh";
        public const string LOADTREENODE = "delayLoad";
    }

    public class TopAction : BaseAction
    {
        public const string ACTIONURL = "Common/MainPage/Action/TopAction.aspx";
    }

    public class LoginAction : BaseAction
    {
        /// <summary>
        /// Page_PreLoad exempts the absolute form of VIRTUAL_ACTIONURL from the credential check.
        /// Changing it changes which request can run without a login.
        /// </summary>
        public const string ACTIONURL = "Common/MainPage/Action/LoginAction.aspx";
        public const string VIRTUAL_ACTIONURL = "~/Common/MainPage/Action/LoginAction.aspx";
    }

    public class ComputerSettingAction : BaseAction
    {
        public const string ADDNEWCMP = "addNewComputer";
        public const string ADDMULTINEWCMP = "addMultiNewComputer";
        public const string INITSNRTREE = "initSnrTree";
        public const string DELAYLOADCMP = "delayLoadCMP";
        /// <summary>
        /// Each submit_ code pairs with the code that opens the form by prefixing it: submit_add
        /// with add, submit_addNewComputer with addNewComputer, and so on.
        /// </summary>
        public const string SUBMIT_ADD = "submit_add";
        public const string SUBMIT_EDIT = "submit_edit";
        public const string SUBMIT_ADDNEWCMP = "submit_addNewComputer";
        public const string SUBMIT_ADDMULTINEWCMP = "submit_addMultiNewComputer";
        public const string WEBURL = "Resource/Computer/ComputerSetting.aspx";
        public const string ACTIONURL = "Resource/Computer/Action/ComputerSettingAction.aspx";
        public const string VIRTUAL_ACTIONURL = "~/Resource/Computer/Action/ComputerSettingAction.aspx";
    }

    public class AutoUpdateAction : BaseAction
    {
        public const string WEBURL = "Resource/Computer/AutoUpdate.aspx";
        public const string ACTIONURL = "Resource/Computer/Action/AutoUpdateAction.aspx";
        public const string VIRTUAL_ACTIONURL = "~/Resource/Computer/Action/AutoUpdateAction.aspx";
    }

    public class ScenarioExecuteConfirmAction : BaseAction
    {
        public const string WEBURL = "Resource/Computer/ScenarioExecuteConfirm.aspx";
        public const string ACTIONURL = "Resource/Computer/Action/ScenarioExecuteConfirmAction.aspx";
        public const string VIRTUAL_ACTIONURL = "~/Resource/Computer/Action/ScenarioExecuteConfirmAction.aspx";
    }

    public class PackageInstallStatusAction : BaseAction
    {
        /// <summary>
        /// These two strings are identical to the ones in ManagerSummaryAction and
        /// ComputerGroupAction, so keep them in step when changing any of them.
        /// </summary>
        public const string PREPAREEXPORT = "PrepareExportData";
        public const string QUERYISEXPORT = "QueryIsExportReady";
        public const string EXPORT = "export";
        public const string WEBURL = "Resource/View/PackageInstallStatus.aspx";
        public const string ACTIONURL = "Resource/View/Action/PackageInstallStatusAction.aspx";
    }

    public class ComputerDetailAction : BaseAction
    {
        public const string POWERON = "poweron";
        public const string SHUTDOWN = "shutdown";
        public const string DISPATCHSNR = "dispatchsnr";
        public const string STOPSNR = "stopsnr";
        public const string REMOVEERROR = "removeerror";
        public const string REMOVEINTERRUPT = "removeinterrupt";
        public const string MOVECMP = "movecomputer";
        /// <summary>
        /// This value is "EditComputer", while ComputerGroupAction uses "editmachine" for the same
        /// constant name, so the two are not interchangeable.
        /// </summary>
        public const string EDITCMP = "EditComputer";
        public const string SUBMIT_MOVECMP = "submit_movecomputer";
        /// <summary>
        /// Has the same value as CHECKHWCENARIO in ScenarioDetailAction, ScenarioGroupDetailAction
        /// and ComputerGroupAction; the spelling must stay exactly as written for the codes to
        /// match.
        /// </summary>
        public const string CHECKHWCENARIO = "checkshwSenario";
        public const string WEBURL = "Resource/Computer/ComputerDetail.aspx";
        public const string ACTIONURL = "Resource/Computer/Action/ComputerDetailAction.aspx";
    }

    public class ManagerSummaryAction : BaseAction
    {
        public const string PREPAREEXPORT = "PrepareExportData";
        public const string QUERYISEXPORT = "QueryIsExportReady";
        public const string CMPINFOEXPORT = "ComputerInfoExport";
        public const string WEBURL = "Resource/Computer/ManagerSummary.aspx";
        public const string ACTIONURL = "Resource/Computer/Action/ManagerSummaryAction.aspx";
    }

    public class NewComputerDetailAction : BaseAction
    {
        public const string WEBURL = "Resource/Computer/NewComputerDetail.aspx";
        public const string ACTIONURL = "Resource/Computer/Action/NewComputerDetailAction.aspx";
    }

    public class NewComputerListAction : BaseAction
    {
        public const string GETDELETEERRORMACHINES = "getdeleteerrormachines";
        public const string WEBURL = "Resource/Computer/NewComputerList.aspx";
        public const string ACTIONURL = "Resource/Computer/Action/NewComputerListAction.aspx";
    }

    public class ScenarioDetailAction : BaseAction
    {
        public const string DELETESCENARIO = "deletescenario";
        public const string CHECKSNRSTATUS = "checkScenarioStatus";
        public const string SHOWSCENARIOGROUP = "showscenariogroup";
        public const string MOVESCENARIO = "movescenario";
        public const string CHECKHWCENARIO = "checkshwSenario";
        public const string WEBURL = "Resource/Scenario/ScenarioDetail.aspx";
        public const string ACTIONURL = "Resource/Scenario/Action/ScenarioDetailAction.aspx";
    }
}
