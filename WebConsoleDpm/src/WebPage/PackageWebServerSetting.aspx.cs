/*
 * Code-behind for the package web server setting page; it handles no request itself, because its
 * only members are typed accessors and an empty Page_Load.
 */
using System;
using System.Xml.Serialization;
using Caltetix.Dpm.Model;
using WebConsole.Common.Serialize;
using WebConsole.Common.Util;
using WebConsole.Dpm.Business;
using WebConsole.Dpm.Util;

namespace WebConsole.Dpm.WebPage
{
    public partial class Resource_Manager_PackageWebServerSetting : SSCPage
    {
        /// <summary>
        /// Hides the inherited Profile with a ProfileCommon-typed view of Context.Profile; the cast
        /// throws InvalidCastException if the profile is of another type.
        /// </summary>
        protected new ProfileCommon Profile
        {
            get { return (ProfileCommon)Context.Profile; }
        }
        protected new ASP.global_asax ApplicationInstance
        {
            get { return (ASP.global_asax)Context.ApplicationInstance; }
        }
        #region ページイベント
        /// <summary>
        /// DPMにおいて、Pageのロード時に実行されるメソッドです。
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            //動作不要
        }
        #endregion
    }
}
