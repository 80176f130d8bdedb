/*
 * Serves the user add and edit dialog. The "add" and "edit" actions return JSON that fills the
 * form. "submit_add" and "submit_edit" build an account from the posted fields and send it to the
 * Auth API without writing a reply. CreateAuthorityComboBox builds the role list, whose item
 * actions are numeric Authoritykind codes; AddUser and EditUser parse those codes back from the
 * "userpermission" field. Built-in users are handled apart throughout: they get one fixed role,
 * and a default description text when theirs is empty.
 */
using System;
using System.Collections;
using log4net;
using Caltetix.Dpm;
using Caltetix.Dpm.Model;
using WebConsole.Common.Serialize;
using WebConsole.Dpm.Util;

namespace WebConsole.Dpm.WebPage
{
    /// <summary>
    /// ユーザの追加・編集を行うページのC#コード
    /// </summary> 
    public partial class Management_User_Action_UserSettingAction : Util.SSCPage
    {
        /// <summary>
        /// メッセージログ
        /// </summary>
        private static ILog logger = DpmLog.WebConsole;

        /// <summary>
        /// このページの名前を取得する
        /// </summary>
        private static readonly string pageName = typeof(Management_User_Action_UserSettingAction).Name;

        protected new ProfileCommon Profile
        {
            get { return (ProfileCommon)Context.Profile; }
        }
        protected new ASP.global_asax ApplicationInstance
        {
            get { return (ASP.global_asax)Context.ApplicationInstance; }
        }
        #region ページイベント

        protected void Page_Load(object sender, EventArgs e)
        {
            logger.InfoFormat("Enter : {0} :: Page_Load", pageName);
            // A missing action and an unknown one are both only logged, leaving the response
            // empty.
            string action = Request["action"];
            if (action != null)
            {
                switch (action)
                {
                    case "add":
                    case "edit":
                        Initialize(action);
                        break;
                    case "submit_add":
                        AddUser();
                        break;
                    case "submit_edit":
                        EditUser();
                        break;
                    default:
                        logger.Warn("Request[\"action\"] is error.");
                        break;
                }
            }
            else
            {
                logger.Warn("Request[\"action\"] is error.");
            }
            logger.InfoFormat("Exit : {0} :: Page_Load", pageName);
        }

        /// <summary>
        /// 画面の初期化を行います
        /// </summary> 
        private void Initialize(string action)
        {
            logger.InfoFormat("Enter : {0} :: Initialize", pageName);
            Hashtable returnHastable = new Hashtable();
            string nodepathname = string.Empty;
            if (action.Equals("add"))
            {
                nodepathname = Resources.Message.DPM.Global.Title_AddUser;
                // With no user given, the role menu preselects the administrator item.
                returnHastable.Add("nodepath", Util.DPMUtility.GetNodepath(Request["id"], nodepathname, "javascript:return void(0);"));
                returnHastable.Add("userpermission", CreateAuthorityComboBox(null));
            }
            else if (action.Equals("edit"))
            {
                // Loads the account named by the request's username field; the same field also
                // labels the node path below.
                IAccountInfo ai = DpmAPIManager.GetAPI(Session.SessionID).Auth.GetAccount(Request["username"]);
                returnHastable.Add("userpermission", CreateAuthorityComboBox(ai));
                returnHastable.Add("username", ai.UserName);

                string description = string.Empty;
                // A built-in user with a null or empty description shows the built-in default
                // text; any other user's stored description is sent as it is, null included.
                if (ai.IsBuiltinUser && string.IsNullOrEmpty(ai.Description))
                {
                   description = Resources.Messages.Text_User_Builtin_Description;
                }
                else{
                    description = ai.Description;
                }
                returnHastable.Add("description", description);

                returnHastable.Add("isbuiltinuser", ai.IsBuiltinUser);
                // The form receives the mask text, not ai.Password.
                returnHastable.Add("password", Resources.Messages.Text_PWD_Mask);
                returnHastable.Add("nodepath", Util.DPMUtility.GetNodepath(Request["id"], Request["username"], "javascript:return void(0);"));
            }
            Response.Write(WebConsole.Common.Serialize.JsonSerializer.Instance.ToJson(returnHastable));
            logger.InfoFormat("Exit : {0} :: Initialize", pageName);
        }

        /// <summary>
        /// 該当する権能名が選択状態の権能のSSCMenuを作成します。
        /// </summary>
        /// <param name="user"></param>
        /// <returns></returns>
        private SSCMenu CreateAuthorityComboBox(IAccountInfo user)
        {
            logger.DebugFormat("Enter : {0} :: CreateAuthorityComboBox", pageName);
            SSCMenu scm = new SSCMenu();

            // This id matches the userpermission field that AddUser and EditUser read back.
            scm.id = "userpermission";
            // A built-in user gets one item only, labelled with the built-in text but carrying the
            // ServerAdmin code, so no other role can be picked here.
            if (user != null && user.IsBuiltinUser == true)
            {
                //アクセスポイントユーザのときは「アクセスポイントユーザ」の単一アイテムのみ追加
                SSCMenuItem sci3 = new SSCMenuItem();
                sci3.name = Resources.Messages.Text_User_Builtin;
                sci3.action = ((int)Caltetix.Dpm.Model.Authoritykind.ServerAdmin).ToString();
                sci3.selected = true;
                scm.Add(sci3);
            }
            else
            {
                //管理者権限ユーザのときは「管理権限ユーザ」アイテムとして追加
                SSCMenuItem sci2 = new SSCMenuItem();
                sci2.name = Resources.Messages.Text_User_Administrator;
                sci2.action = ((int)Caltetix.Dpm.Model.Authoritykind.Admin).ToString();
                // Selection follows the user's Authority: for a new user (null) Admin is selected,
                // and a user whose Authority is none of the three kinds gets no selected item.
                sci2.selected = (user == null || user.Authority == Authoritykind.Admin);
                scm.Add(sci2);
                //サーバ管理ユーザのときは「サーバ管理ユーザ」アイテムとして追加
                SSCMenuItem sci0 = new SSCMenuItem();
                sci0.name = Resources.Messages.Text_User_PowerUser;
                sci0.action = ((int)Caltetix.Dpm.Model.Authoritykind.ServerAdmin).ToString();
                sci0.selected = (user != null && user.Authority == Authoritykind.ServerAdmin);
                scm.Add(sci0);
                //一般ユーザのときは「一般ユーザ」アイテムとして追加
                SSCMenuItem sci1 = new SSCMenuItem();
                sci1.name = Resources.Messages.Text_User_User;
                sci1.action = ((int)Caltetix.Dpm.Model.Authoritykind.Operator).ToString();
                sci1.selected = (user != null && user.Authority == Authoritykind.Operator);
                scm.Add(sci1);
            }
            logger.DebugFormat("Exit : {0} :: CreateAuthorityComboBox", pageName);
            return scm;
        }

        /// <summary>
        /// ユーザ情報編集
        /// </summary>
        private void EditUser()
        {
            logger.InfoFormat("Enter : {0} :: editUser", pageName);
            string username = Request["username"];
            IAccountInfo accountInfo = DpmAPIManager.GetAPI(Session.SessionID).Auth.GetAccount(Request["username"]);

            // An empty or absent userpassword leaves the current password unchanged; any other
            // value replaces it.
            if (!string.IsNullOrEmpty(Request["userpassword"]))
            {
                accountInfo.Password = Request["userpassword"];
            }
            // Written even when the field is absent, which sets the description to null.
            accountInfo.Description = Request["userdescription"];
            // Built-in users always end up with ServerAdmin, whatever userpermission was posted.
            if (accountInfo.IsBuiltinUser)
            {
                //アクセスポイントユーザの場合は権限の更新は行わない
                accountInfo.Authority = Authoritykind.ServerAdmin;
            }
            else
            {
                int authorityCode = 0;
                // An absent or empty userpermission leaves the code at 0, which is then cast to
                // Authoritykind as it is.
                if (!string.IsNullOrEmpty(Request["userpermission"]))
                {
                    try
                    {
                        // A non-numeric value such as "abc" throws FormatException, and one beyond
                        // Int32 such as "9999999999" throws OverflowException; both are logged and
                        // replaced by InvalidOperationError, so UpdateAccount is never reached.
                        authorityCode = Convert.ToInt32(Request["userpermission"]);
                    }
                    catch (Exception exp)
                    {
                        DpmLog.WebConsole.Error(exp.Message);
                        throw InternalOperationException.InvalidOperationError;
                    }
                }
                accountInfo.Authority = (Authoritykind)authorityCode;
            }
            DpmAPIManager.GetAPI(Session.SessionID).Auth.UpdateAccount(accountInfo);
            logger.InfoFormat("Exit : {0} :: editUser", pageName);
        }

        /// <summary>
        /// ユーザ情報を追加します。
        /// </summary>
        private void AddUser()
        {
            logger.InfoFormat("Enter : {0} :: AddUser", pageName);
            // Fields are copied from the request without checks here; any field not posted stays
            // null.
            IAccountInfo accountInfo = new AccountInfo();
            accountInfo.UserName = Request["username"];
            accountInfo.Password = Request["userpassword"];
            accountInfo.Description = Request["userdescription"];

            int authorityCode = 0;
            // Same parsing as in EditUser: empty gives code 0, and bad or overflowing text ends in
            // InvalidOperationError before AddAccount is called.
            if (!string.IsNullOrEmpty(Request["userpermission"]))
            {
                try
                {
                    authorityCode = Convert.ToInt32(Request["userpermission"]);
                }
                catch (Exception exp)
                {
                    DpmLog.WebConsole.Error(exp.Message);
                    throw InternalOperationException.InvalidOperationError;
                }
            }
            accountInfo.Authority = (Authoritykind)authorityCode;
            // The ID is a fresh GUID in its default 36-character form (hex groups of 8-4-4-4-12
            // joined by hyphens); the user list later matches this ID against logged-on users.
            accountInfo.ID = Guid.NewGuid().ToString();
            DpmAPIManager.GetAPI(Session.SessionID).Auth.AddAccount(accountInfo);
            logger.InfoFormat("Exit : {0} :: AddUser", pageName);
        }

        #endregion
    }
}
