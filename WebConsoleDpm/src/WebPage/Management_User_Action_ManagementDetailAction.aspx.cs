/*
 * Builds the management detail pane as JSON. It holds a node path derived from the id request
 * parameter and a two-column table of the management functions this account may open. FunctionList
 * picks the rows from the account type, the product edition and the trial period. Each row is a
 * string array of name, description and an identifier. FunctionListTableModel turns each row into
 * a link cell and a text cell. createFunctionList adds localized headings and widths and has
 * CommonUtility wrap the model in a table view.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Web.SessionState;
using Caltetix.Dpm;
using WebConsole.Common.Serialize;
using WebConsole.Common.Util;
using WebConsole.Dpm.Business;
using WebConsole.Dpm.Util;

using Caltetix.Dpm.Model;

namespace WebConsole.Dpm.WebPage
{
    public class Management_User_Action_ManagementDetailAction : SSCPage, IRequiresSessionState
    {
        private static log4net.ILog logger;
        private static readonly string pageName;

        /// <summary>
        /// Sets the shared logger and page name once per type, before any request to this page uses
        /// them.
        /// </summary>
        static Management_User_Action_ManagementDetailAction()
        {
            logger = DpmLog.WebConsole;
            pageName = typeof(Management_User_Action_ManagementDetailAction).Name;
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            logger.InfoFormat("Enter : {0} :: Page_Load", pageName);
            Hashtable table = new Hashtable();
            table.Add("nodepath", DPMUtility.GetNodepath(Request["id"]));
            table.Add("functionlisttable", createFunctionList());
            Response.Write(JsonSerializer.Instance.ToJson(table));
            logger.InfoFormat("Exit : {0} :: Page_Load", pageName);
        }

        #region メニュー一覧情報
        /// <summary>
        /// Rows appear in a fixed order: user, then license, then manager server.
        /// </summary>
        private object[] FunctionList()
        {
            List<string[]> functionList = new List<string[]>();
            FunctionInfo managementInfo = new FunctionInfo();

            // Only administrators get the user row. Of those, only an enterprise edition that is
            // not a trial edition adds the license row.
            if (LogOnManager.AccountType == Authoritykind.Administrator)
            {
                functionList.Add(managementInfo.UserInfo);
                if (ProductManager.Instance.ManifestInfo.IsEnterpriseEdtion()
                    && !ProductManager.Instance.ManifestInfo.IsTrialEdtion())
                {
                    functionList.Add(managementInfo.LicenseInfo);
                }
            }

            // The manager-server row is added for every account type unless GetTrialPeriod returns
            // -2.
            if (DPMUtility.GetTrialPeriod() != -2)
            {
                functionList.Add(managementInfo.ManagerInfo);
            }

            return functionList.ToArray();
        }

        public class FunctionListTableModel : SSCTableModel
        {
            public FunctionListTableModel(int columnCount)
                : base(columnCount)
            {
            }

            /// <summary>
            /// Column 0 becomes a link with the row name as text and an href from
            /// GetActionSelectedUrl using the row's third element. Column 1 is a text cell with the
            /// description. Any other column returns the empty cell created first.
            /// </summary>
            public override SSCTableCell ConvertToCell(object obj, int column)
            {
                SSCTableCell cell = new SSCTableCell();

                // The as cast yields null for anything other than a string array, and then
                // indexing throws NullReferenceException in columns 0 and 1.
                string[] data = obj as string[];
                switch (column)
                {
                    case 0:
                        cell = new SSCTableCell();
                        cell.type = "link";
                        cell.text = data[0];
                        cell.href = DPMUtility.GetActionSelectedUrl(data[2]);
                        break;
                    case 1:
                        cell = SSCTableCell.CreateTextCell(data[1]);
                        break;
                    default:
                        break;
                }
                return cell;
            }
        }

        /// <summary>
        /// Headings and widths are parallel arrays: the heading count sets the model's column
        /// count, and each width pairs with the heading at the same index.
        /// </summary>
        private string[] FuncListTableHead_Text = new string[] {
            Resources.Messages.Text_Function,
            Resources.Messages.Text_Description};

        private string[] FuncListTableHead_Size = new string[]{
            "40%",
            "60%"};

        #endregion

        #region 显示一览信息
        private SSCTableView createFunctionList()
        {
            SSCTableView table = new SSCTableView();
            FunctionListTableModel body = new FunctionListTableModel(FuncListTableHead_Text.Length);
            body.head = DPMUtility.CreateTableHeadRow(FuncListTableHead_Text, FuncListTableHead_Size);
            body.SetObjects(FunctionList());
            // The SSCTableView created above is replaced by the one CommonUtility builds from the
            // model.
            table = CommonUtility.CreateSSCTableView(body);
            return table;
        }
        #endregion

        private class FunctionInfo
        {
            private string[] userInfo;
            private string[] licenseInfo;
            private string[] managerInfo;

            public FunctionInfo()
            {
                // Each array holds a name, a description, and an identifier that ConvertToCell
                // passes to GetActionSelectedUrl.
                userInfo = new string[] { Resources.Messages.Text_User, Resources.Messages.Text_User_Description, "50000001" };
                licenseInfo = new string[] { Resources.Messages.Text_License, Resources.Messages.Text_License_Description, "50000002" };
                managerInfo = new string[] { Resources.Messages.Text_MgrServer, Resources.Messages.Text_ManagerServer_Description, "50000003" };
            }

            public string[] UserInfo { get { return userInfo; } }
            public string[] LicenseInfo { get { return licenseInfo; } }
            public string[] ManagerInfo { get { return managerInfo; } }
        }

        protected new ProfileCommon Profile
        {
            get
            {
                return (ProfileCommon)Context.Profile;
            }
        }

        protected new ASP.global_asax ApplicationInstance
        {
            get
            {
                return (ASP.global_asax)Context.ApplicationInstance;
            }
        }
    }
}
