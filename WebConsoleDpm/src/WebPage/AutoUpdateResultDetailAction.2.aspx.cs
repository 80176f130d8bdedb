using System;
using System.Collections;
using WebConsole.Common.Serialize;
using Caltetix.Dpm;
using Caltetix.Dpm.Model;
using Message = Resources.Message;
using WebConsole.Dpm.Util;
using Resources;

namespace WebConsole.Dpm.WebPage
{
    /// <summary>
    /// Class Resource_View_Action_AutoUpdateResultDetailAction.
    /// </summary>
    public partial class Resource_View_Action_AutoUpdateResultDetailAction : SSCPage
    {
        /// <summary>
        /// Gets the profile.
        /// </summary>
        /// <value>The profile.</value>
        protected ProfileCommon Profile
        {
            get
            {
                return (ProfileCommon)this.Context.Profile;
            }
        }

        /// <summary>
        /// Gets the application instance.
        /// </summary>
        /// <value>The application instance.</value>
        protected ASP.global_asax ApplicationInstance
        {
            get
            {
                return (ASP.global_asax)this.Context.ApplicationInstance;
            }
        }

        /// <summary>
        /// Handles the Load event of the Page control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        protected void Page_Load(object sender, EventArgs e)
        {
            Initialize();
        }

        #region Initialize
        /// <summary>
        /// Initializes this instance.
        /// </summary>
        private void Initialize()
        {
            Hashtable ht = new Hashtable();
            string nowString = Message.DPM.Global.Title_AutoUpdateDetail;
            ht.Add("nodepath", DPMUtility.GetNodepath(Request["id"], nowString, "void(0)"));

            // Detail is "uuid:updateID", split at the first colon. Without a colon or with a
            // non-numeric id, Substring or Convert throws. For example, "abc:12" gives uuid "abc"
            // and id 12.
            string uuid = Request["Detail"].Substring(0, Request["Detail"].IndexOf(":"));
            int updateID = Convert.ToInt32(Request["Detail"].Substring(Request["Detail"].IndexOf(":") + 1));

            AutoUpdateDetailInfo info = DpmAPIManager.GetAPI(Session.SessionID).AutoUpdate.GetAULogDetail(uuid, updateID);
            // A result without detail text is treated as an argument error.
            if (info != null && info.DetailInfo == null)
            {
                throw InternalOperationException.ArgumentError;
            }

            // CRLF pairs become the literal characters \r\n, so line breaks survive as text in the
            // JSON.
            string detialInfo = info == null ? string.Empty : info.DetailInfo.Replace("\r\n", @"\r\n");

            ht.Add("DetialInfo", detialInfo);

            Response.Write(WebConsole.Common.Serialize.JsonSerializer.Instance.ToJson(ht));
        }
        #endregion
    }
}
