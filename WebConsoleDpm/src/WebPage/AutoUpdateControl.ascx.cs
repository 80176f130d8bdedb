/*
 * Code-behind class deriving from SSCPage and implementing IRequiresSessionState, which gives it
 * read-write session access; its Page_Load handler is empty.
 */
using System;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using WebConsole.Dpm.Util;
using WebConsole.Dpm.WebPage;

namespace WebConsole.Dpm.WebPage
{
    public partial class Common_CustomControl_AutoUpdateControl : SSCPage, IRequiresSessionState
    {
        protected void Page_Load(object sender, EventArgs e)
        {
        }
    }
}
