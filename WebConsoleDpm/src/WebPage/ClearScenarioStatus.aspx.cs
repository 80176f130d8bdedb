/*
 * Page code-behind that neither keeps fields nor runs anything on load. Its two properties,
 * declared with new, give page code the current context's profile as ProfileCommon and its
 * application object as ASP.global_asax.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Resources;
using WebConsole.Common.Serialize;
using WebConsole.Dpm.Util;

namespace WebConsole.Dpm.WebPage
{
    public partial class Resource_View_ClearScenarioStatus : SSCPage
    {
        #region Profile
        /// <summary>
        /// ユーザプロファイルを取得する。
        /// </summary>
        protected new ProfileCommon Profile
        {
            get
            {
                // Each access casts base.Context.Profile again; a null profile yields null, while
                // one of another class throws InvalidCastException.
                return (ProfileCommon)base.Context.Profile;
            }
        }
        #endregion

        #region ApplicationInstance
        /// <summary>
        /// アプリケーションインスタンスを取得する。
        /// </summary>
        protected new ASP.global_asax ApplicationInstance
        {
            get
            {
                // Typed access to the application object, read fresh from the context and cast
                // without a type check.
                return (ASP.global_asax)base.Context.ApplicationInstance;
            }
        }
        #endregion

        #region ページロード

        /// <summary>
        /// ページロード
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Page_Load(object sender, EventArgs e)
        {
        }
        #endregion
    }
}
