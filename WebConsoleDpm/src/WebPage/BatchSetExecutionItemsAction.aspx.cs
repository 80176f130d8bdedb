/*
 * Serves dialogs that run one action on every machine of a group: dispatch, execute or stop a
 * scenario, power on, shut down, or auto-update-notify. When "submit" is exactly "true", Execute
 * resolves the group id, converts the "Reflect" value to a ReflectSign and calls the matching
 * group-wide API method. Any other request runs Initialize, which returns the title, breadcrumb
 * and group name as JSON. Initialize expects the plain action name, and Execute expects the same
 * name prefixed with "submit_". Execute never writes to the response.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Caltetix.Dpm;
using Caltetix.Dpm.Model;
using WebConsole.Common.Serialize;
using WebConsole.Common.Util;
using WebConsole.Dpm.Util;

namespace WebConsole.Dpm.WebPage
{
    public partial class Resource_Group_Action_BatchSetExecutionItemsAction : SSCPage
    {
        private static log4net.ILog logger = DpmLog.WebConsole;
        private Hashtable dataSerializer = new Hashtable();

        protected new ProfileCommon Profile
        {
            get { return (ProfileCommon)Context.Profile; }
        }

        protected new ASP.global_asax ApplicationInstance
        {
            get { return (ASP.global_asax)Context.ApplicationInstance; }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            logger.InfoFormat("Enter : {0}.Page_Load", GetType().Name);
            DPMUtility.DumpHttpReuest(Request, logger);
            // The comparison is exact and case-sensitive, so "True" or "1" runs Initialize
            // instead.
            if ("true".Equals(Request["submit"]))
            {
                Execute();
            }
            else
            {
                Initialize();
            }
            logger.InfoFormat("Exit : {0}.Page_Load", GetType().Name);
        }

        private void Initialize()
        {
            logger.DebugFormat("Enter : {0}.Initialize", GetType().Name);
            Hashtable dataSerializer = new Hashtable();

            // An unmatched action leaves the title empty, yet the dialog JSON is still written.
            string titleKey = String.Empty;
            switch (Request["action"])
            {
                case "dispatchsnr":
                    // The variable holds the localized title text itself, not a lookup key.
                    titleKey = Resources.Message.DPM.Global.Title_BatchDisPatchScenario;
                    break;
                case "poweron":
                    titleKey = Resources.Message.DPM.Global.Title_BatchPowerOn;
                    break;
                case "shutdown":
                    titleKey = Resources.Message.DPM.Global.Title_BatchShutdown;
                    break;
                case "executesnr":
                    titleKey = Resources.Message.DPM.Global.Title_BatchExecuteScenario;
                    break;
                case "stopsnr":
                    titleKey = Resources.Message.DPM.Global.Title_BatchStopScenario;
                    break;
                case "autoupdatenotify":
                    titleKey = Resources.Message.DPM.Global.Title_BatchAutoUpdateNotify;
                    break;
            }
            string groupName = Request["groupName"];
            dataSerializer.Add("groupName", groupName);
            // The same title serves as the non-navigable last breadcrumb entry and as the "memo"
            // value.
            dataSerializer.Add("nodepath", DPMUtility.GetNodepath(Request["id"], titleKey, "javascript:return void(0);"));
            dataSerializer.Add("memo", titleKey);
            Response.Write(JsonSerializer.Instance.ToJson(dataSerializer));
            logger.DebugFormat("Exit : {0}.Initialize", GetType().Name);
        }

        private void Execute()
        {
            logger.DebugFormat("Enter : {0}.Execute", GetType().Name);
            // The group is identified by the "id" request value.
            String groupId = DPMUtility.GetObjectResourceId(Request["id"]);
            // Converted before the switch, so the "Reflect" value is parsed even when no action
            // matches.
            ReflectSign reflect = (ReflectSign)CommonUtility.ConvertStringToEnum(typeof(ReflectSign), Request["Reflect"]);
            switch (Request["action"])
            {
                case "submit_dispatchsnr":
                    // Scenario dispatch passes empty strings and 0 for the remaining arguments, so
                    // only the group and reflect value vary.
                    DpmAPIManager.GetAPI(Session.SessionID).Execute.SnrAssignUpdateForGrp(groupId, reflect,
                                                                                          string.Empty, 0,
                                                                                          string.Empty);
                    break;
                case "submit_poweron":
                    DpmAPIManager.GetAPI(Session.SessionID).Power.PowerOnForGrp(groupId, reflect);
                    break;
                case "submit_shutdown":
                    DpmAPIManager.GetAPI(Session.SessionID).Power.PowerOffForGrp(groupId, reflect);
                    break;
                case "submit_executesnr":
                    DpmAPIManager.GetAPI(Session.SessionID).Execute.SnrExecForGrp(groupId, reflect);
                    break;
                case "submit_stopsnr":
                    DpmAPIManager.GetAPI(Session.SessionID).Execute.SnrStopForGrp(groupId, reflect);
                    break;
                case "submit_autoupdatenotify":
                    // The auto-update call passes true and an empty machine list together with the
                    // group id.
                    DpmAPIManager.GetAPI(Session.SessionID).Resource.PackageExecuteOfCMP(true,
                                                                                         new List<ComputerIdentifier>(),
                                                                                         groupId, reflect);
                    break;
            }
            logger.DebugFormat("Exit : {0}.Execute", GetType().Name);
        }
    }
}
