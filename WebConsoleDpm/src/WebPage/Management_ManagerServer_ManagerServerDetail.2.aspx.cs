using System;

using log4net;

using Caltetix.Dpm;
using Caltetix.Dpm.Model;
using Caltetix.Dpm.ServiceProxy;
using Caltetix.Dpm.Resources.Message;
using Caltetix.Dpm.SSCToDPM;

using WebConsole.Common.Util;
using WebConsole.Common.Serialize;
using WebConsole.Dpm.Util;

/// <summary>
/// Management_ManagerServer_ManagerServerDetailクラス
/// </summary>
/// 
namespace WebConsole.Dpm.WebPage
{
    /// <summary>
    /// 管理サーバー詳細画面
    /// </summary>
    public class Management_ManagerServer_ManagerServerDetail : SSCPage, System.Web.SessionState.IRequiresSessionState
    {
        /// <summary>
        /// Gets Profile of specified type ProfileCommon.
        /// Profile propery is added by ASP.
        /// </summary>
        protected new ProfileCommon Profile
        {
            get { return (ProfileCommon)this.Context.Profile; }
        }

        /// <summary>
        /// Gets ApplicationInstance of specified type global_asax.
        /// ApplicationInstance propery is added by ASP.
        /// </summary>
        protected new ASP.global_asax ApplicationInstance
        {
            // Page_Load does nothing here, so this page returns no data of its own.
            get { return (ASP.global_asax)this.Context.ApplicationInstance; }
        }

        /// <summary>
        /// load
        /// </summary>
        /// <param name="sender">event source</param>
        /// <param name="e">event data</param>
        protected void Page_Load(object sender, EventArgs e)
        {
        }
    }
}
