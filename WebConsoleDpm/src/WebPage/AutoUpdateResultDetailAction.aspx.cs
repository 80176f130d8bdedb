/*
 * Returns the tree path and the detail text of one automatic update log entry as JSON, with line
 * breaks turned into escape sequences.
 */
using System;
using System.Collections;
using System.Web.SessionState;

using Caltetix.Dpm;

using WebConsole.Common.Serialize;
using WebConsole.Dpm.Util;

namespace WebConsole.Dpm.WebPage
{
    public class Resource_View_Action_AutoUpdateResultDetailAction : Util.SSCPage, IRequiresSessionState
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            this.Initialize();
        }

        private void Initialize()
        {
            Hashtable jsons = new Hashtable();
            string text = Resources.Message.DPM.Global.Title_AutoUpdateDetail;

            // TreeView
            jsons.Add("nodepath", DPMUtility.GetNodepath(Request["id"], text, "void(0)"));
            // Detail holds a record id and a mode split at the first colon, e.g. "15:2" gives
            // record "15" and mode 2.
            string recordId = Request["Detail"].Substring(0, Request["Detail"].IndexOf(":"));
            int modeId = Convert.ToInt32(Request["Detail"].Substring(Request["Detail"].IndexOf(":") + 1));

            Caltetix.Dpm.Model.AutoUpdateDetailInfo logDetail = DpmAPIManager.GetAPI(Session.SessionID).AutoUpdate.GetAULogDetail(recordId, modeId);
            // When no entry comes back, the text is empty. An entry without detail text raises an
            // argument error.
            if (logDetail != null && logDetail.DetailInfo == null)
            {
                throw InternalOperationException.ArgumentError;
            }

            // Each CRLF pair becomes a backslash-r backslash-n character sequence.
            string tmpLogDetailInfo = logDetail == null ? string.Empty : logDetail.DetailInfo.Replace("\r\n", "\\r\\n");//ハードコーディング

            jsons.Add("DetialInfo", tmpLogDetailInfo);
            Response.Write(JsonSerializer.Instance.ToJson(jsons));
        }
    }
}
