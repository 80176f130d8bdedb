/*
 * Page code-behind with no load logic; it only supplies typed Profile and ApplicationInstance
 * properties.
 */
using System;
using System.Web;
using System.Web.UI;
using WebConsole.Dpm.Util;
using Resources;

namespace WebConsole.Dpm.WebPage
{
    public partial class Common_Body : SSCPage
    {
        /// <summary>
        /// ユーザプロファイルを取得する。
        /// </summary>
        protected new ProfileCommon Profile
        {
            get
            {
                // Direct cast of the context profile; a mismatch throws.
                return (ProfileCommon)base.Context.Profile;
            }
        }

        /// <summary>
        /// アプリケーションインスタンスを取得する。
        /// </summary>
        protected new ASP.global_asax ApplicationInstance
        {
            get
            {
                // Re-read from base.Context on every call.
                return (ASP.global_asax)base.Context.ApplicationInstance;
            }
        }

        
        /// <summary>
        /// Empty handler: no server-side work happens here on load.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
        }
    }
}
