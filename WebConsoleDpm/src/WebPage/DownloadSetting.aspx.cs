/*
 * Code-behind for the download settings page; Page_Load is empty, so the class does no server-side
 * work beyond what SSCPage provides.
 */
using Spring.Web.UI;
using System;
using System.Web;
using System.Web.Security;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using WebConsole.Dpm.Util;

namespace WebConsole.Dpm.WebPage
{
    /// <summary>
    /// Download setting, for tip
    /// </summary>
    public partial class Resource_Manager_DownloadSetting : SSCPage
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }
    }
}
