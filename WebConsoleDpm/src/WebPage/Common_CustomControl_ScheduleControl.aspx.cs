/*
 * Page class derived from SSCPage whose Page_Load handler is empty. It reads no request parameters
 * and writes nothing to the response, although it imports the model, cache and serialization
 * namespaces.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using WebConsole.Dpm.Util;
using Caltetix.Dpm.Model;
using Caltetix.Dpm;
using WebConsole.Common.Serialize;
using WebConsole.Common.Util;

namespace WebConsole.Dpm.WebPage
{
    public partial class Common_CustomControl_ScheduleControl : SSCPage
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }
    }
}
