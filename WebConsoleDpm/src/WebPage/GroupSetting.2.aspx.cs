/*
 * Declares a partial SSCPage class whose Page_Load handler is empty and adds no load-time logic.
 */
using System;
using WebConsole.Dpm.Business;
using WebConsole.Dpm.Util;

namespace WebConsole.Dpm.WebPage
{
    public partial class Resource_Group_GroupSetting : SSCPage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
        }
    }
}
