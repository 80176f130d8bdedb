/*
 * Serves the user-list page's AJAX actions and returns JSON. "show" adds the node path, a
 * display-count combo box and three license-filtered menus. "delete" removes the named accounts
 * and their XML profiles. "refresh" and "getdeleteerrorusers" add nothing extra. All four then
 * rebuild the account table from the DPM API, sort it, store it and write it out.
 * InitUserListTable fetches the logged-on users once and hands them to UserListTableModel, which
 * uses them to pick each row's login icon. SetRowId makes user names the row ids and marks
 * built-in accounts as disabled rows. An unknown action returns before anything is written.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections;
using Caltetix.Dpm.DpmLog;
using log4net;
using Caltetix.Dpm.Model;
using Caltetix.Dpm;
using WebConsole.Common.Serialize;
using WebConsole.Dpm.Util;
using System.Net;
using Resources;
using System.Collections.ObjectModel;
using WebConsole.Dpm.Business;
using WebConsole.Common.Util;

using Global = Resources.Message.DPM.Global;

namespace WebConsole.Dpm.WebPage
{
    public partial class Management_User_Action_UserListAction : SSCPage
    {
        #region logger
        //----------------------- logger -------------------------
        private static ILog logger = DpmLog.WebConsole;

        /// <summary>
        /// Cached type name used in every enter/exit log line of this page.
        /// </summary>
        private static readonly string pageName = typeof(Management_User_Action_UserListAction).Name;
        //----------------------- logger -------------------------
        #endregion

        protected void Page_Load(object sender, EventArgs e)
        {
            logger.InfoFormat("Enter : {0} :: Page_Load", pageName);
            Hashtable returnTable = new Hashtable();
            switch (Request["action"])
            {
                // These two actions add no extra entries and fall through to the shared table
                // rebuild after the switch.
                case "refresh":
                case "getdeleteerrorusers":
                    break;

                case "show":
                    returnTable.Add("nodepath", DPMUtility.GetNodepath(Request["id"]));
                    returnTable.Add("userlistcount", DPMUtility.CreateDisplayCountCombBox("displayCountCombBox"));
                    // Three menus come from the same Management/UserList configuration:
                    // configuration, resource and the per-user pop-up menu, each filtered by
                    // CurrentLicenseValue.
                    SSCMenu userListconfigMenu = CustomConfigManager.Instance.CreateMenuByLicense(
                       "Management",
                           "UserList",
                           "Configuration",
                           CurrentLicenseValue,
                           Resources.Messages.ResourceManager);
                    returnTable.Add("ConfigurationMenu", userListconfigMenu);

                    SSCMenu resourceMenu = CustomConfigManager.Instance.CreateMenuByLicense(
                       "Management",
                           "UserList",
                           "Resource",
                           CurrentLicenseValue,
                           Resources.Messages.ResourceManager);
                    returnTable.Add("ResourceMenu", resourceMenu);

                    SSCMenu popMenu = CustomConfigManager.Instance.CreateMenuByLicense(
                       "Management",
                           "UserList",
                           "UserPopMenu",
                           CurrentLicenseValue,
                           Resources.Messages.ResourceManager);
                    returnTable.Add("UserPopMenu", popMenu);
                    break;

                // Deleting happens before the table rebuild below, so the returned list is read
                // after the accounts are removed.
                case "delete":
                    DeleteUser();
                    break;

                // Returning here skips the table rebuild and the Response.Write, so an unknown
                // action gets an empty response body.
                default:
                    {
                        logger.WarnFormat("Request[\"action\"] is error. Value : {0}.",
                            (Request["action"] == null ? "null" : Request["action"]));
                        logger.InfoFormat("Exit : {0} :: Page_Load", pageName);
                        return;
                    }
            }

            // Every action that reaches this point reloads all accounts, so the table always
            // reflects the current account store.
            IList<IAccountInfo> userInfo = DpmAPIManager.GetAPI(Session.SessionID).Auth.GetAllAccounts();

            // The row count comes from the MAXRow query value through GetTableDisplayCount; the
            // object also supplies the page, sort column and sort direction used below.
            TableParameters tableParameters = new TableParameters("userListTable",
                DPMUtility.GetTableDisplayCount(Request["MAXRow"]), 1, 0, true);
            // MaxRows and CurrentPage decide which slice of accounts the view shows.
            SSCTableView result = InitUserListTable(userInfo, tableParameters.MaxRows, tableParameters.CurrentPage);
            //----------- table sort ------------
            result.tableModel.Sort(tableParameters.SortColumn, tableParameters.IsAsc);

            returnTable.Add("userListtable", result);
            // Stores the view under "userListTable", the same name the TableParameters above were
            // created with.
            CommonUtility.SaveDetailTableView(result, "userListTable");

            Response.Write(JsonSerializer.Instance.ToJson(returnTable));
            logger.InfoFormat("Exit : {0} :: Page_Load", pageName);
        }

        /// <summary>
        /// Four head texts, in the same order as the columns UserListTableModel builds.
        /// </summary>
        private static string[] GetUserListTableHead()
        {
            return new string[] { Messages.Text_UserName, Messages.Text_Authority, Messages.Text_Description, Messages.Text_Edit };
        }

        /// <summary>
        /// These five widths add up to 100%: 5 + 15 + 20 + 40 + 20.
        /// </summary>
        private static string[] GetUserListTableHeadSize()
        {
            return new string[] { "5%", "15%", "20%", "40%", "20%" };
        }

        /// <summary>
        /// Builds the account table: the logged-on users are fetched once and given to the model,
        /// so the login check for each row needs no further API call.
        /// </summary>
        private SSCTableView InitUserListTable(IList<IAccountInfo> userInfo, int maxRow, int currentPage)
        {
            logger.InfoFormat("Enter : {0} :: InitUserListTable", pageName);
            SSCTableView result = new SSCTableView();
            SSCTableModel scTableModel = null;


            Collection<string>builtinUserIds = new Collection<string>();

            // This uses the session from HttpContext.Current, the same session that Page_Load uses
            // through this.Session.
            IList<ILogOnUserInfo> logonuserInfo = DpmAPIManager.GetAPI(System.Web.HttpContext.Current.Session.SessionID).Auth.GetLogOnUsers();
            scTableModel = new UserListTableModel(4, logonuserInfo);
            // SetRowId fills builtinUserIds as a side effect and returns the row ids in account
            // order.
            string[] rowIds = SetRowId(userInfo, ref builtinUserIds);

            // Disabled row ids are set only when at least one built-in account exists.
            if( 0 < builtinUserIds.Count )
            {
                scTableModel.SetDisabledRowIds(builtinUserIds);
            }

            // Row ids line up with accounts by position, so each row's id is its user name.
            scTableModel.SetObjects(userInfo.ToArray<IAccountInfo>(), rowIds);
            // ---------------------- head and the mark of sort ---------------------- 
            scTableModel.head = DPMUtility.CreateCheckBoxTableHeadRow(GetUserListTableHead(), GetUserListTableHeadSize());

            // Unlike the package page, this overload also receives the current page.
            result = DPMUtility.CreateSSCTableView(scTableModel, maxRow, currentPage);
            logger.InfoFormat("Exit : {0} :: InitUserListTable", pageName);
            return result;
        }

        /// <summary>
        /// Five head texts for the logged-on user table: name, authority, description, login IP and
        /// login time.
        /// </summary>
        private static string[] GetLoginUserListTableHead()
        {
            return new string[]{ Messages.Text_Name, Messages.Text_Authority, Messages.Text_Description, 
                Messages.Text_LoginIP, Messages.Text_LoginTime
             };
        }

        /// <summary>
        /// The description column has an empty width, and the other four are fixed at 15%, 15%, 20%
        /// and 20%.
        /// </summary>
        private static string[] GetLoginUserListTableHeadSize()
        {
            return new string[] { "15%", "15%", "", "20%", "20%" };
        }

        /// <summary>
        /// Builds a five-column table of logged-on users and shows the account data for each one
        /// through LoginUserListTableModel.
        /// </summary>
        private SSCTableView InitLoginUserListTable(IList<ILogOnUserInfo> userInfo, int maxRow)
        {
            logger.InfoFormat("Enter : {0} :: InitLoginUserListTable", pageName);
            SSCTableView result = new SSCTableView();
            SSCTableModel scTableModel = null;

            scTableModel = new LoginUserListTableModel(5);
            //----------------------- head and the mark of sort ------------------------
            scTableModel.head = DPMUtility.CreateTableHeadRow(GetLoginUserListTableHead(), GetLoginUserListTableHeadSize());

            // Copies the list into a new array of the same length before passing it to SetObjects.
            ILogOnUserInfo[] temp = new ILogOnUserInfo[userInfo.Count];
            userInfo.CopyTo(temp, 0);
            scTableModel.SetObjects(temp);
            result = DPMUtility.CreateSSCTableView(scTableModel, maxRow);
            logger.InfoFormat("Exit : {0} :: InitLoginUserListTable", pageName);
            return result;
        }

        /// <summary>
        /// Returns the user names in list order as row ids and adds each built-in account's name to
        /// builtinUserIds. For example, accounts admin (built-in) and alice give ["admin", "alice"]
        /// and builtinUserIds ["admin"].
        /// </summary>
        private string[] SetRowId(IList<IAccountInfo> userInfoList, ref Collection<string> builtinUserIds)
        {
            logger.InfoFormat("Enter : {0} :: SetRowId", pageName);

            List<string> tempResult = new List<string>();

            foreach(IAccountInfo accountInfo in userInfoList)
            {
                tempResult.Add( accountInfo.UserName );
                if( accountInfo.IsBuiltinUser)
                {
                    builtinUserIds.Add(accountInfo.UserName);
                }
            }
            logger.InfoFormat("Exit : {0} :: SetRowId", pageName);
            return tempResult.ToArray();
        }

        /// <summary>
        /// Reads the username parameter, splits it, deletes those accounts through the Auth API,
        /// then deletes their profiles from the "XmlProfile" provider.
        /// </summary>
        private void DeleteUser()
        {
            logger.InfoFormat("Enter : {0} :: DeleteUser", pageName);
            string[] userNames = CommonUtility.StringSplit(Request["username"]);

            // A null or empty list is logged and raised as InternalOperationException with code
            // 7890, which stops Page_Load before any JSON is written.
            if (userNames == null || userNames.Length == 0)
            {
                DpmLog.WebConsole.Error("UserNames is null"); ;
                throw new InternalOperationException(7890);
            }

            // Accounts are deleted before profiles, so if this call throws, the profiles are left
            // as they were.
            DpmAPIManager.GetAPI(Session.SessionID).Auth.DeleteAccount(userNames);
            // The provider registered as "XmlProfile" is cast to DpmProfileProvider to reach
            // DeleteProfiles.
            DpmProfileProvider dpmProfileProvider = (DpmProfileProvider)Profile.Providers["XmlProfile"];

            dpmProfileProvider.DeleteProfiles(userNames);
            logger.InfoFormat("Exit : {0} :: DeleteUser", pageName);
        }

        #region private class

        //----------------------------------- Local Class -------------------------------
        private class UserListTableModel : SSCTableModel
        {
            /// <summary>
            /// The logged-on users passed in by InitUserListTable and searched by account ID for
            /// every cell.
            /// </summary>
            private IList<ILogOnUserInfo> allLogonUserList;
            private DateTime time = DateTime.MinValue;
            public UserListTableModel(int columnCount, IList<ILogOnUserInfo> logonUserList
                )
                : base(columnCount)
            {
                allLogonUserList = logonUserList;
            }

            /// <summary>
            /// The login lookup runs for every column, even though only column 0 uses its result.
            /// </summary>
            public override SSCTableCell ConvertToCell(object obj, int column)
            {
                SSCTableCell cell = new SSCTableCell();
                IAccountInfo userInfo = obj as IAccountInfo;
                ILogOnUserInfo logonUserInfo = getLogOnAccount(userInfo, allLogonUserList);

                switch( column )
                {
                    // The icon shows whether the account has a matching logged-on entry, and the
                    // user name is both the text and the sort key.
                    case 0:
                        string userName = userInfo.UserName;
                        string image = Resources.Images.Img_User_NotLogin;
                        if( null != logonUserInfo )
                        {
                            image = Resources.Images.Img_User_Login;
                        }

                        cell = DPMUtility.CreateImageTextSortCell(userName, image, userName, userName);

                        break;

                    // A built-in account always shows the built-in label whatever its Authority,
                    // and an authority kind not listed below leaves an empty string.
                    case 1:
                        string authority = string.Empty;
                        if (userInfo.IsBuiltinUser)
                        {
                            authority = Messages.Text_User_Builtin;
                        }
                        else
                        {
                            switch (userInfo.Authority)
                            {
                                case Authoritykind.User:

                                    authority = Messages.Text_User_User;
                                    break;

                                case Authoritykind.PowerUser:
                                    authority = Messages.Text_User_PowerUser;
                                    break;

                                case Authoritykind.Administrator:
                                    authority = Messages.Text_User_Administrator;
                                    break;
                            }
                        }

                        cell = DPMUtility.CreateTextSortCell(authority, authority);
                        break;

                    case 2:
                        {

                            string desc = userInfo.Description;
                            cell = SSCTableCell.CreateTextCell(desc);
                            break;
                        }

                    // Backslashes are escaped before single quotes, so the backslashes added for
                    // quotes are not doubled. For example O'Brien gives
                    // javascript:editUser('O\'Brien') and a\b gives editUser('a\\b').
                    case 3:
                        {
                        string link = "javascript:editUser('" + userInfo.UserName.Replace("\\", "\\\\").Replace("'", "\\'") + "')";

                        // The list passed to CreatePropertyCell holds only Administrator.
                        List<Authoritykind> authorityoptions = new List<Authoritykind>();
                        authorityoptions.Add(Authoritykind.Administrator);
                        cell = DPMUtility.CreatePropertyCell(link, authorityoptions);
                            break;
                        }
                }
                return cell;
            }

            /// <summary>
            /// Linear search by ID that returns the first logged-on entry matching the account, or
            /// null when the account is not logged on.
            /// </summary>
            private ILogOnUserInfo getLogOnAccount(IAccountInfo account, IList<ILogOnUserInfo> logOnUserList)
            {
                foreach( ILogOnUserInfo logOnAccount in logOnUserList)
                {
                    if (account.ID.Equals(logOnAccount.ID)) return logOnAccount;
                }

                return null;
            }
        }

        /// <summary>
        /// Builds cells for one logged-on user by joining it to its account record by ID.
        /// </summary>
        private class LoginUserListTableModel : SSCTableModel
        {
            public LoginUserListTableModel(int columnCount)
                : base(columnCount)
            {
            }

            public override SSCTableCell ConvertToCell(object obj, int column)
            {
                SSCTableCell cell = new SSCTableCell();
                ILogOnUserInfo user = obj as ILogOnUserInfo;
                // All accounts are fetched again from the API on every ConvertToCell call, so each
                // cell costs one API call.
                IList<IAccountInfo> accountInfos = DpmAPIManager.GetAPI(System.Web.HttpContext.Current.Session.SessionID).Auth.GetAllAccounts();
                // If no account ID matches, a new empty AccountInfo is used; if several match, the
                // loop keeps the last one.
                IAccountInfo accountInfo = new AccountInfo();
                foreach(IAccountInfo temp in accountInfos)
                {
                  if( temp.ID.Equals(user.ID))
                  {
                    accountInfo = temp;
                  }
                }

                switch (column)
                {
                    case 0:
                        string username = accountInfo.UserName;
                        cell = DPMUtility.CreateTextSortCell(username, username);
                        break;

                    case 1 :
                        string authority = string.Empty;
                        // An authority kind not listed below leaves the cell text empty.
                        switch (accountInfo.Authority)
                        {
                            case Authoritykind.User:
                               
                                authority = Messages.Text_User_User;
                                break;

                            case Authoritykind.PowerUser:
                                authority = Messages.Text_User_PowerUser;
                                break;

                            case Authoritykind.Administrator:
                                authority = Messages.Text_User_Administrator;
                                break;
                        }

                        cell = DPMUtility.CreateTextSortCell(authority, authority);
                        break;

                    case 2:
                        {
                            string desc = accountInfo.Description;
                            cell = SSCTableCell.CreateTextCell(desc);
                            break;
                        }
                    case 3:
                      {
                          string ip = user.LogOnIP;
                          // The IP is displayed as text but sorted by its parsed IPAddress;
                          // IPAddress.Parse throws FormatException for a string that is not an IP
                          // address.
                          cell = DPMUtility.CreateTextSortCell(ip, IPAddress.Parse(ip));
                          break;
                      }
                    case 4:
                      {
                          DateTime time = user.LogOnTime;
                          // The login time is put into a date-time sort cell, so the column sorts
                          // by time rather than by text.
                          cell = DPMUtility.CreateDateTimeSortCell(time);
                          break;
                      }
                }
                return cell;
            }
        }

        #endregion
    }
}
