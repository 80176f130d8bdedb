/*
 * Page class derived from SSCPage whose Page_Load handler is empty and adds no request handling.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using WebConsole.Dpm.Util;

namespace WebConsole.Dpm.WebPage
{
    public partial class Resource_View_AutoUpdateResultDetail : SSCPage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
        }
    }
}
