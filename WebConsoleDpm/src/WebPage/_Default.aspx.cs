/*
 * Default page code-behind that prepares the main console for a session. On the first non-postback
 * load in a session it sets a session flag and picks the starting perspective through the
 * PerspectiveManager object from the Spring context, choosing Management when the trial-period
 * value is -2 and the manager's default otherwise. Its protected helpers return JSON for resource
 * tables and the client configuration file, validator definitions, and the notice dialog's
 * visibility, read from the user profile, and its message.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Collections;
using Caltetix.Dpm;
using WebConsole.Dpm.Util;
using Spring.Context;
using WebConsole.Common.Plugins;
using Spring.Objects.Factory;
using WebConsole.Common.Serialize;
using WebConsole.Common.Util;
using log4net;
using ASP;

namespace WebConsole.Dpm.WebPage
{
    /// <summary>
    /// デフォルトページです。
    /// </summary>
    public partial class _Default : SSCPage
    {
        /// <summary>
        /// pageName tags every Enter/Exit trace line written by this class.
        /// </summary>
        private static readonly ILog logger = DpmLog.WebConsole;
        private static readonly string pageName = typeof(_Default).Name;

        #region Profile

        /// <summary>
        /// 自分固有のプロファイル
        /// </summary>
        protected new ProfileCommon Profile
        {
            get
            {
                // The cast throws InvalidCastException when the base profile is not a
                // ProfileCommon.
                return (ProfileCommon)(base.Profile);
            }
        }

        #endregion Profile

        #region ApplicationInstance

        protected new global_asax ApplicationInstance
        {
            get
            {
                return (global_asax)(base.ApplicationInstance);
            }
        }

        #endregion

        protected void Page_Load(object sender, EventArgs e)
        {
            logger.InfoFormat("Enter : {0} :: Page_Load", pageName);

            //パンくずリストの削除情報をセッションから削除
            DPMUtility.DeleteNodePathFromSession();

            // Postbacks never reach the perspective setup; only a fresh request for the page can.
            if (false == IsPostBack)
            {
                string requestFlg = Session["BroswerRefresh"] as string;

                // The BroswerRefresh session value makes the setup run once per session: the first
                // load stores "true", and every later non-postback load, such as a browser
                // refresh, finds it and skips InitPerspective.
                if ("true" != requestFlg)
                {
                    // The flag is written before InitPerspective runs, so an exception there still
                    // leaves it set.
                    Session["BroswerRefresh"] = "true";

                    InitPerspective();
                }
            }

            logger.InfoFormat("Exit : {0} :: Page_Load", pageName);
        }

        #region Validator定義の生成

        /// <summary>
        /// 入力チェックのスクリプトを生成する
        /// </summary>
        /// <returns>validatorの定義</returns>
        protected string CreateCommonValidators()
        {
            logger.DebugFormat("Enter : {0} :: CreateCommonValidators", pageName);
            // Passes the validator resource manager from MessageUtil to CustomConfigManager, which
            // builds the returned definition string.
            string retString = CustomConfigManager.Instance.CreateCommonValidators(MessageUtil.GetValidatorResourceManage());
            logger.DebugFormat("Exit : {0} :: CreateCommonValidators", pageName);
            return retString;
        }

        #endregion Validator定義の生成

        #region リソース初期化

        /// <summary>
        /// JSONオブジェクトシリアライズしてクライアント側初期化
        /// </summary>
        /// <returns>シリアライズした結果</returns>
        protected string Init_PageResources()
        {
            logger.DebugFormat("Enter : {0} :: Init_PageResources", pageName);
            Hashtable res = new Hashtable();

            // Fills the messages and images keys from the Messages and Images resource managers
            // through GetGlobalResHashTable.
            System.Collections.Hashtable messages = GetGlobalResHashTable(Resources.Messages.ResourceManager);
            System.Collections.Hashtable images = GetGlobalResHashTable(Resources.Images.ResourceManager);

            res.Add("messages", messages);
            res.Add("images", images);

            JsonSerializer serializer = JsonSerializer.Instance;
            string json = serializer.ToJson(res);
            logger.DebugFormat("Exit : {0} :: Init_PageResources", pageName);
            return json;
        }

        /// <summary>
        /// JSONオブジェクトシリアライズしてコントロール初期化
        /// </summary>
        /// <returns>シリアライズした結果</returns>
        protected string Init_ControlResources()
        {
            logger.DebugFormat("Enter : {0} :: Init_ControlResources", pageName);
            Hashtable res = new Hashtable();

            // Same shape as the page resources, but filled from the ControlMessages and
            // ControlImages resource managers.
            System.Collections.Hashtable messages = GetGlobalResHashTable(Resources.ControlMessages.ResourceManager);
            System.Collections.Hashtable images = GetGlobalResHashTable(Resources.ControlImages.ResourceManager);

            res.Add("messages", messages);
            res.Add("images", images);

            JsonSerializer serializer = JsonSerializer.Instance;
            string json = serializer.ToJson(res);
            logger.DebugFormat("Exit : {0} :: Init_ControlResources", pageName);
            return json;
        }

        /// <summary>
        /// クライアント側設定の取得
        /// </summary>
        /// <returns>JSON文字列</returns>
        protected string GetClientConfig()
        {
            logger.DebugFormat("Enter : {0} :: GetClientConfig", pageName);
            Hashtable res = new Hashtable();

            System.IO.StreamReader stream = null;
            ClientConfig config = null;
            try
            {
                // The file path comes from the ClientConfig appSettings key, is resolved through
                // Server.MapPath, and the file is deserialized as XML into ClientConfig.
                stream = new System.IO.StreamReader(Server.MapPath(System.Configuration.ConfigurationManager.AppSettings["ClientConfig"]));
                System.Xml.Serialization.XmlSerializer serializer = new System.Xml.Serialization.XmlSerializer(typeof(ClientConfig));
                config = (ClientConfig)serializer.Deserialize(stream);
            }
            catch (Exception e)
            {
                // Any exception from opening or deserializing is logged and leaves config null
                // instead of failing the page.
                logger.ErrorFormat("{0} :: GetClientConfig, failed to get ClientConfig.", e);
                config = null;
            }
            finally
            {
                if (stream != null)
                {
                    // The reader is closed whether or not deserialization succeeded.
                    stream.Close();
                }
            }
            // The config key is always added, holding null after a failure, so the table keeps the
            // same single entry.
            res.Add("config", config);

            JsonSerializer serializer2 = JsonSerializer.Instance;
            string json = serializer2.ToJson(res);
            logger.DebugFormat("Exit : {0} :: GetClientConfig", pageName);
            return json;
        }

        #endregion リソース初期化

        /// <summary>
        /// ノーティス用ダイアログのを表示可否を返す
        /// </summary>
        /// <returns>true:表示/false:非表示</returns>
        protected bool ShowNoticeDialog()
        {
            logger.DebugFormat("Enter : {0} :: ShowNoticeDialog", pageName);
            // Visibility follows the NoticeDialog property of the current user's profile.
            bool notice = Profile.NoticeDialog;
            logger.DebugFormat("Exit : {0} :: ShowNoticeDialog", pageName);
            return notice;
        }

        /// <summary>
        /// ライセンス情報の取得
        /// </summary>
        /// <returns>評価版の場合は残り日数</returns>
        protected Int32 GetTrialPeriod()
        {
            logger.DebugFormat("Enter : {0} :: CheckLicense", pageName);
            // Returns DPMUtility's value unchanged; InitPerspective compares it with -2.
            Int32 ret = DPMUtility.GetTrialPeriod();
            logger.DebugFormat("Exit : {0} :: CheckLicense", pageName);
            return ret;
        }

        /// <summary>
        /// ノーティスダイアログのメッセージを取得する
        /// </summary>
        /// <returns>ライセンスメッセージ</returns>
        protected string GetNoticeDialogMessage()
        {
            logger.DebugFormat("Enter : {0} :: GetNoticeDialogMessage", pageName);
            string retString = string.Empty;
            
            // Reads Msg_Info_NoticeInfo from the Messages global resources; the empty-string
            // initializer above is always overwritten by this value.
            retString = (string)GetGlobalResourceObject("Messages", "Msg_Info_NoticeInfo");
            
            logger.DebugFormat("Exit : {0} :: GetNoticeDialogMessage", pageName);
            return retString;
        }

        #region 補足メソッド

        /// <summary>
        /// パースペクティブを初期化する
        /// </summary>
        private void InitPerspective()
        {
            logger.DebugFormat("Enter : {0} :: InitPerspective", pageName);
            // The Spring application context is kept in application state under AppContext and is
            // cast to IObjectFactory to look up the PerspectiveManager object by name.
            IApplicationContext context = Application["AppContext"] as IApplicationContext;

            IPerspectiveManager pMgr = ((IObjectFactory)context).GetObject("PerspectiveManager") as IPerspectiveManager;
            // A trial-period value of -2 selects the Management perspective and any other value
            // uses the manager's DefaultPerspectiveName; GetTrialPeriod is called here again, so
            // DPMUtility is queried on each setup.
            if (GetTrialPeriod() != -2)
            {
                pMgr.ChangePerspective(pMgr.DefaultPerspectiveName);
            }
            else
            {
                pMgr.ChangePerspective("Management");
            }
            logger.DebugFormat("Exit : {0} :: InitPerspective", pageName);
        }

        #endregion 補足メソッド
    }
}
