/*
 * Backs the user list screen. Every handled action ends by reading all accounts from the Auth API
 * and returning them as a paged, sorted table in JSON. "show" also adds the node path, a
 * display-count combo box and three license-based menus. "delete" first removes the chosen
 * accounts and their profiles, so the reply already reflects the deletion. UserListTableModel
 * turns each account into cells and marks logged-on users by matching account IDs against the
 * logon list fetched once per table; built-in users are listed, but their rows are passed as
 * disabled row IDs.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Net;
using System.Web;
using Caltetix.Dpm;
using Caltetix.Dpm.Model;
using WebConsole.Common.Serialize;
using WebConsole.Common.Util;
using WebConsole.Dpm.Business;
using WebConsole.Dpm.Util;
using log4net;

namespace WebConsole.Dpm.WebPage
{
    /// <summary>
    /// BelveDorConsoleの ユーザ管理画面 のC#コード
    ///    DPM.Manage.UserList
    ///    
    ///    ユーザ管理画面においてユーザ一覧表示、削除が行われたとき
    ///    Web SDKにリクエストを送る
    ///    
    /// </summary>
    public partial class Management_User_Action_UserListAction : Util.SSCPage
    {
        /// <summary>
        /// メッセージログ
        /// </summary>
        private static ILog logger = DpmLog.WebConsole;

        /// <summary>
        /// このページの名前を取得する
        /// </summary>
        private static readonly string pageName = typeof(Management_User_Action_UserListAction).Name;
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
        /// BelveDorConsoleの ユーザ管理画面 のC#コード
        /// 
        /// WebSDK内のGetAllAccounts, GetLogOnUsers, DeleteAccountでユーザ情報取得, 削除。
        /// 取得情報をテーブルビューに格納し、一覧表示する。
        /// 
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            logger.InfoFormat("Enter : {0} :: Page_Load", pageName);
            Hashtable returnHash = new Hashtable();
            string action = Request["action"];
            // A null action matches no case and falls to default, like an unknown one.
            switch (action)
            {
                // These two actions add nothing of their own; they only get the rebuilt table
                // below.
                case "refresh":
                case "getdeleteerrorusers":
                    {
                        break;
                    }
                case "show":
                    {
                        returnHash.Add("nodepath", Util.DPMUtility.GetNodepath(Request["id"]));
                        returnHash.Add("userlistcount", Util.DPMUtility.CreateDisplayCountCombBox("displayCountCombBox"));

                        //歯車メニュー
                        SSCMenu configurationMenu = CustomConfigManager.Instance.CreateMenuByLicense("Management", "UserList", "Configuration", CurrentLicenseValue, Resources.Messages.ResourceManager);
                        returnHash.Add("ConfigurationMenu", configurationMenu);

                        //リソースメニュー
                        SSCMenu resourceMenu = CustomConfigManager.Instance.CreateMenuByLicense("Management", "UserList", "Resource", CurrentLicenseValue, Resources.Messages.ResourceManager);
                        returnHash.Add("ResourceMenu", resourceMenu);

                        // The row pop-up menu is built the same way, from the UserPopMenu entry.
                        SSCMenu userPopMenu = CustomConfigManager.Instance.CreateMenuByLicense("Management", "UserList", "UserPopMenu", CurrentLicenseValue, Resources.Messages.ResourceManager);
                        returnHash.Add("UserPopMenu", userPopMenu);
                        
                        break;
                    }
               // Deletion happens before the list is read, so deleted users are absent from the
               // table sent back; if DeleteUser throws, no reply is written.
               case "delete":
                    {
                        //選択しているユーザ情報を削除
                        DeleteUser();
                        break;
                    }
                default:
                    logger.WarnFormat("Request[\"action\"] is error. Value : {0}.", Request["action"] == null ? "null" : Request["action"]);
                    logger.InfoFormat("Exit : {0} :: Page_Load", pageName);
                    // Returns before the table code, so an unknown action writes no response at
                    // all.
                    return;
            }
            // All accounts are read on every handled action, with no filtering or paging at the
            // API call.
            IList<IAccountInfo> accountInfos = DpmAPIManager.GetAPI(Session.SessionID).Auth.GetAllAccounts();
            // Only MAXRow comes from the request; the other arguments are fixed, so each reply
            // starts from the same page and sort settings rather than from earlier ones.
            TableParameters tp = new TableParameters("userListTable", DPMUtility.GetTableDisplayCount(Request["MAXRow"]), 1, 0, true); 
            SSCTableView returnTableView = InitUserListTable(accountInfos, tp.MaxRows, tp.CurrentPage);
            // Sorting is applied to the finished model before it is saved and serialized, so both
            // hold the sorted order.
            returnTableView.tableModel.Sort(tp.SortColumn, tp.IsAsc);
            returnHash.Add("userListtable", returnTableView);
            // Saves the same view under the table's name, userListTable, before the JSON is
            // written.
            Common.Util.CommonUtility.SaveDetailTableView(returnTableView, "userListTable");
            Response.Write(WebConsole.Common.Serialize.JsonSerializer.Instance.ToJson(returnHash));
            logger.InfoFormat("Exit : {0} :: Page_Load", pageName);
        }

        /// <summary>
        /// Four header texts, one for each ConvertToCell column 0 to 3 of UserListTableModel; their
        /// count also sets the model's column count.
        /// </summary>
        private static string[] GetUserListTableHead()
        {
            return new string[] { Resources.Messages.Text_UserName,
                                 Resources.Messages.Text_Authority,
                                 Resources.Messages.Text_Description,
                                 Resources.Messages.Text_Edit };
        }
        private static string[] GetUserListTableHeadSize()
        {
            return new string[] {"5%", "15%", "20%", "40%", "20%" };
        }

        /// <summary>
        /// テーブルビューを作成する
        /// </summary> 
        private SSCTableView InitUserListTable(IList<IAccountInfo> userInfo, int maxRow, int currentPage)
        {
            logger.InfoFormat("Enter : {0} :: InitUserListTable", pageName);
            SSCTableView returnTableView = new SSCTableView();
            SSCTableModel tableModel = null;
            Collection<string> builtinUserIds = new Collection<string>();
            // Logged-on users are fetched once here and handed to the model, which scans this list
            // for each cell it converts.
            IList<ILogOnUserInfo> logonUserList = DpmAPIManager.GetAPI(HttpContext.Current.Session.SessionID).Auth.GetLogOnUsers();

            tableModel = new UserListTableModel(GetUserListTableHead().Count(), logonUserList);
            // Row IDs are user names in the same order as userInfo, so SetObjects pairs each
            // account with its own name.
            string[] users = SetRowId(userInfo, out builtinUserIds);
            if (builtinUserIds != null && builtinUserIds.Count > 0)
            {
                // Built-in user names become disabled row IDs, and this is done only when at least
                // one built-in user exists.
                tableModel.SetDisabledRowIds(builtinUserIds);
            }
            tableModel.SetObjects(userInfo.ToArray<IAccountInfo>(), users);
            tableModel.head = DPMUtility.CreateCheckBoxTableHeadRow(GetUserListTableHead(), GetUserListTableHeadSize());
            returnTableView = DPMUtility.CreateSSCTableView(tableModel, maxRow, currentPage);

            logger.InfoFormat("Exit : {0} :: InitUserListTable", pageName);
            return returnTableView;
        }

        /// <summary>
        /// Five header texts, matching columns 0 to 4 of LoginUserListTableModel.
        /// </summary>
        private static string[] GetLoginUserListTableHead()
        {
            return new string[] { Resources.Messages.Text_Name,
                                 Resources.Messages.Text_Authority,
                                 Resources.Messages.Text_Description,
                                 Resources.Messages.Text_LoginIP,
                                 Resources.Messages.Text_LoginTime };
        }
        private static string[] GetLoginUserListTableHeadSize()
        {
            return new string[] { "15%", "15%", "", "20%", "20%" };
        }

        /// <summary>
        /// ログインユーザ用のテーブルビューを作成する [使われていない]
        /// </summary> 
        private SSCTableView InitLoginUserListTable(IList<ILogOnUserInfo> userInfo, int maxRow)
        {
            logger.InfoFormat("Enter : {0} :: InitLoginUserListTable", pageName);
            SSCTableView returnTableView = new SSCTableView();
            SSCTableModel tableModel = null;

            tableModel = new LoginUserListTableModel(GetLoginUserListTableHead().Count());
            tableModel.head = DPMUtility.CreateTableHeadRow(GetLoginUserListTableHead(), GetLoginUserListTableHeadSize());
            // The list is copied into an array for SetObjects, keeping list order.
            ILogOnUserInfo[] loninUserInfoArray = new ILogOnUserInfo[userInfo.Count];
            userInfo.CopyTo(loninUserInfoArray, 0);
            tableModel.SetObjects(loninUserInfoArray);
            returnTableView = DPMUtility.CreateSSCTableView(tableModel, maxRow);
            logger.InfoFormat("Exit : {0} :: InitLoginUserListTable", pageName);
            return returnTableView;
        }

        /// <summary>
        /// userInfoからユーザ名とusedIdを取り出す。BuiltInユーザのIDはbuiltinUserIDsに格納し、返却する
        /// </summary> 
        private string[] SetRowId(IList<IAccountInfo> userInfoList, out Collection<string> builtinUserIds)
        {
            logger.InfoFormat("Enter : {0} :: SetRowId", pageName);
            List<string> users = new List<string>();
            builtinUserIds = new Collection<string>();

            // Example: accounts named ap (built-in) and alice give ["ap","alice"] with
            // builtinUserIds ["ap"]. An empty list gives an empty array and an empty collection,
            // and duplicate names are kept as they come.
            foreach (IAccountInfo user in userInfoList)
            {
                users.Add(user.UserName);
                if (user.IsBuiltinUser)
                {
                    builtinUserIds.Add(user.UserName);
                }
            }
            logger.InfoFormat("Exit : {0} :: SetRowId", pageName);
            return users.ToArray();
        }

        /// <summary>
        /// 選択しているユーザの情報とプロファイルを削除する
        /// </summary> 
        private void DeleteUser()
        {
            logger.InfoFormat("Enter : {0} :: DeleteUser", pageName);
            // Splits the username field into the names to delete; a null or empty result throws
            // code 7890 before anything is deleted.
            string[] usernames = Common.Util.CommonUtility.StringSplit(Request["username"]);
            if (usernames == null || usernames.Length == 0)
            {
                DpmLog.WebConsole.Error("UserNames is null");
                throw new InternalOperationException(DpmWebErrorCode.ERR_COMMON);
            }

            // ユーザアカウント情報を削除する
            DpmAPIManager.GetAPI(Session.SessionID).Auth.DeleteAccount(usernames);

            // プロファイルも削除する
            DpmProfileProvider provider = (DpmProfileProvider)Profile.Providers["XmlProfile"];
            // Profiles under the XmlProfile provider are removed only after DeleteAccount returns,
            // so a failed account deletion leaves the profiles in place; the cast throws if that
            // provider is not a DpmProfileProvider.
            provider.DeleteProfiles(usernames);

            logger.InfoFormat("Exit : {0} :: DeleteUser", pageName);
        }
        #endregion

        #region UserListTableModelクラス
        /// <summary>
        /// ユーザリスト一覧を表示するためのテーブルモデルクラス
        /// </summary>
        private class UserListTableModel : SSCTableModel
        {
            /// <summary>
            /// Logon list shared by all cells of this model, given once by the constructor.
            /// </summary>
            IList<ILogOnUserInfo> allLogonUserList = null;

            DateTime time = DateTime.MinValue;

            public UserListTableModel(int columnCount, IList<ILogOnUserInfo> logonUserList)
                : base(columnCount)
            {
                allLogonUserList = logonUserList;
            }

            public override SSCTableCell ConvertToCell(object obj, int column)
            {
                SSCTableCell returnCell = new SSCTableCell();

                IAccountInfo ai = obj as IAccountInfo;

                // The logon lookup runs on every cell, whatever the column, though only column 0
                // uses its result.
                ILogOnUserInfo loginUser = getLogOnAccount(ai, allLogonUserList);

                switch (column)
                {
                    case 0:
                            string username_col7 = ai.UserName;
                            string imageSrc = Resources.Images.Img_User_NotLogin;
                            if (loginUser != null)
                            {
                                // A matching non-LDAP logon entry switches the user icon to the
                                // logged-in image.
                                imageSrc = Resources.Images.Img_User_Login;
                            }
                            returnCell = DPMUtility.CreateImageTextSortCell(username_col7, imageSrc, username_col7, username_col7);
                        break;
                    case 1:
                        string authorityName = string.Empty;

                        // Built-in users always show the built-in text, whatever their Authority;
                        // an Authority outside the three kinds leaves the cell text empty.
                        if (ai.IsBuiltinUser)
                        {
                            authorityName = Resources.Messages.Text_User_Builtin;
                        }
                        else
                        {
                            switch (ai.Authority)
                            {
                                case Authoritykind.Admin:
                                    authorityName = Resources.Messages.Text_User_Administrator;
                                    break;
                                case Authoritykind.ServerAdmin:
                                    authorityName = Resources.Messages.Text_User_PowerUser;
                                    break;
                            
                                case Authoritykind.Operator:
                                    authorityName = Resources.Messages.Text_User_User;
                                    break;
                                default:
                                    break;
                            }
                        }
                        returnCell = DPMUtility.CreateTextSortCell(authorityName, authorityName);
                        
                        break;
                    case 2:
                        string description = string.Empty;

                        // Same description rule as the edit form: a built-in user with no
                        // description shows the default text.
                        if (ai.IsBuiltinUser && string.IsNullOrEmpty(ai.Description))
                        {
                            description = Resources.Messages.Text_User_Builtin_Description;
                        }
                        else
                        {
                            description = ai.Description;
                        }

                        returnCell = SSCTableCell.CreateTextCell(description);
                        break;                    
                    case 3://編集リンク
                        // Escapes backslashes first and apostrophes second, so the name fits
                        // inside the single-quoted argument: O'Neil becomes editUser('O\'Neil')
                        // and DOMAIN\bob becomes editUser('DOMAIN\\bob'). Reversing the order
                        // would double the backslash added before the apostrophe.
                        string onclick7 = "javascript:editUser('" + ai.UserName.Replace(@"\", @"\\").Replace("'", @"\'") + "')";
                        var editPermissionInfo = new List<Authoritykind>();
                        editPermissionInfo.Add(Authoritykind.Admin);
                        // The property cell is given a permission list holding only Admin.
                        returnCell = DPMUtility.CreatePropertyCell(onclick7, editPermissionInfo);
                        break;                    
                }
                // A column outside 0 to 3 returns the empty cell created at the start.
                return returnCell;
            }

            /// <summary>
            /// ログオンユーザのアカウント情報を返す
            /// </summary>
            /// <param name="account"></param>
            /// <param name="logOnUserList"></param>
            /// <returns></returns>
            private ILogOnUserInfo getLogOnAccount(IAccountInfo account, IList<ILogOnUserInfo> logOnUserList)
            {
                // Returns the first entry whose ID equals the account's and that is not LDAP; LDAP
                // entries with a matching ID are passed over, and no match gives null.
                foreach (ILogOnUserInfo loginUser in logOnUserList)
                {
                    if (account.ID.Equals(loginUser.ID))
                    {
                        if (!loginUser.IsLdap)
                        {
                            return loginUser;
                        }
                    }
                }
                return null;
            }
        }
        #endregion

        #region LoginUserListTableModelクラス
        /// <summary>
        /// ログインユーザリスト一覧を表示するためのテーブルモデルクラス
        /// </summary>
        private class LoginUserListTableModel : SSCTableModel
        {
            public LoginUserListTableModel(int columnCount)
                : base(columnCount)
            {
            }

            public override SSCTableCell ConvertToCell(object obj, int column)
            {
                SSCTableCell returnCell = new SSCTableCell();
                ILogOnUserInfo li = obj as ILogOnUserInfo;
                // Every cell call fetches all accounts again and scans the whole list.
                IList<IAccountInfo> userList = DpmAPIManager.GetAPI(HttpContext.Current.Session.SessionID).Auth.GetAllAccounts();
                IAccountInfo ai = new AccountInfo();

                foreach (IAccountInfo user in userList)
                {
                    // The last account with a matching ID wins; with none, ai stays a new
                    // AccountInfo, so its name and description cells show that object's default
                    // values.
                    if (user.ID.Equals(li.ID))
                    {
                        ai = user;
                    }
                }

                switch (column)
                {
                    case 0:
                        string username_col8 = ai.UserName;
                        returnCell = DPMUtility.CreateTextSortCell(username_col8, username_col8);
                        break;
                    case 1:
                            string authorityName = string.Empty;
                            switch (ai.Authority)
                            {
                                case Authoritykind.Admin:
                                    authorityName = Resources.Messages.Text_User_Administrator;
                                    break;
                                case Authoritykind.ServerAdmin:
                                    authorityName = Resources.Messages.Text_User_PowerUser;
                                    break;
                                case Authoritykind.Operator:
                                    authorityName = Resources.Messages.Text_User_User;
                                    break;
                                default:
                                    break;
                            }
                            returnCell = DPMUtility.CreateTextSortCell(authorityName, authorityName);
                        break;
                    case 2:
                        string description_col11 = ai.Description;
                        returnCell = SSCTableCell.CreateTextCell(description_col11);
                        break;
                    case 3:
                        string ipaddress = li.LogOnIP;
                        // The sort key is the parsed IPAddress, so an address that IPAddress.Parse
                        // rejects throws FormatException instead of producing a cell.
                        returnCell = DPMUtility.CreateTextSortCell(ipaddress, IPAddress.Parse(ipaddress));
                        break;
                    case 4:
                        DateTime logonTime = li.LogOnTime;
                        returnCell = DPMUtility.CreateDateTimeSortCell(logonTime);
                        break;
                }
                return returnCell;
            }
        }
        #endregion
    }
}
