/*
 * Code-behind for the package web server settings page; Page_Load is empty, so the class adds no
 * server-side behavior beyond what SSCPage provides.
 */
using Spring.Web.UI;
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using WebConsole.Common.Serialize;
using WebConsole.Dpm.Util;

namespace WebConsole.Dpm.WebPage
{
    /// <summary>
    /// List of PackageServer.
    /// </summary>
    public partial class Resource_Manager_PackageWebServerSetting : SSCPage
    {        
        protected void Page_Load(object sender, EventArgs e)
        {
        }
    }
}
