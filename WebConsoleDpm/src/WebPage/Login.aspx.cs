/*
 * Login page code-behind with no event handlers; its protected helpers return strings. Two of them
 * gather global resource sets into a table with messages and images keys and serialize it to JSON,
 * one for page resources and one for control resources; another reads an appSettings entry, and
 * the last obtains validator definitions from the shared custom configuration manager.
 */
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Collections;
using WebConsole.Common.Serialize;
using System.Configuration;
using WebConsole.Common.Util;
using WebConsole.Dpm.Util;
using Caltetix.Dpm;
using log4net;
using ASP;

namespace WebConsole.Dpm.WebPage
{
    /// <summary>
    /// ログインページです。
    /// </summary>
    public partial class Login : SSCPage
    {
        /// <summary>
        /// pageName tags every Enter/Exit trace line written by this class.
        /// </summary>
        private static readonly ILog logger = DpmLog.WebConsole;
        private static readonly string pageName = typeof(Login).Name;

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

        #region リソース初期化

        /// <summary>
        /// JSONオブジェクトシリアライズしてクライアント側初期化
        /// </summary>
        /// <returns>シリアライズした結果</returns>
        protected string Init_PageResources()
        {
            logger.DebugFormat("Enter : {0} :: Init_PageResources", pageName);
            // The table always has exactly the two keys messages and images, each filled by
            // GetGlobalResHashTable from the Messages and Images resource managers.
            Hashtable res = new Hashtable();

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
            // Same shape as the page resources, but filled from the ControlMessages and
            // ControlImages resource managers.
            Hashtable res = new Hashtable();

            System.Collections.Hashtable messages = GetGlobalResHashTable(Resources.ControlMessages.ResourceManager);
            System.Collections.Hashtable images = GetGlobalResHashTable(Resources.ControlImages.ResourceManager);

            res.Add("messages", messages);
            res.Add("images", images);

            JsonSerializer serializer = JsonSerializer.Instance;
            string json = serializer.ToJson(res);
            logger.DebugFormat("Exit : {0} :: Init_ControlResources", pageName);
            return json;
        }

        #endregion リソース初期化

        /// <summary>
        /// Appsettingから取得する
        /// </summary>
        /// <param name="key">対象key</param>
        /// <returns>Value</returns>
        protected string GetAppSettingString(string key)
        {
            logger.DebugFormat("Enter : {0} :: GetAppSettingString", pageName);
            // Returns the configured value when the key exists and an empty string otherwise, so
            // callers never receive null.
            if (ConfigurationManager.AppSettings[key] != null)
            {
                return ConfigurationManager.AppSettings[key].ToString();
            }

            logger.DebugFormat("Exit : {0} :: GetAppSettingString", pageName);
            return string.Empty;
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
    }
}
