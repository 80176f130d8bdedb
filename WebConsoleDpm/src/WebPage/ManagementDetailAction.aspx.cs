/*
 * Returns JSON for a management menu page: the node path for the posted id and a two-column table
 * of the functions the current user may open. FunctionList picks rows from FunctionInfo according
 * to account type, edition and trial period. createFunctionList places those rows under a
 * Function/Description header. FunctionListTableModel turns each row into a link cell and a text
 * cell.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using Caltetix.Dpm;
using log4net;
using WebConsole.Common.Serialize;
using WebConsole.Common.Util;
using WebConsole.Dpm.Util;
using WebConsole.Dpm.Business;
using Caltetix.Dpm.Model;

namespace WebConsole.Dpm.WebPage
{
    public partial class Management_User_Action_ManagementDetailAction : SSCPage
    {
        private static ILog logger = DpmLog.WebConsole;
        private static readonly string pageName = typeof(Management_User_Action_ManagementDetailAction).Name;
        /// <summary>
        /// Header texts and widths pair by index. This gives two columns, matching the column count
        /// passed to FunctionListTableModel.
        /// </summary>
        private string[] FuncListTableHead_Text = new string[] {Resources.Messages.Text_Function, Resources.Messages.Text_Description };
        private string[] FuncListTableHead_Size = new string[] {"40%","60%" };

        protected void Page_Load(object sender, EventArgs e)
        {
            logger.InfoFormat("Enter : {0} :: Page_Load", pageName);
            Hashtable dataSerializer = new Hashtable();
            dataSerializer.Add("nodepath", DPMUtility.GetNodepath(Request["id"]));
            dataSerializer.Add("functionlisttable", createFunctionList());
            Response.Write(WebConsole.Common.Serialize.JsonSerializer.Instance.ToJson(dataSerializer));
            logger.InfoFormat("Exit : {0} :: Page_Load", pageName);
        }

        private object[] FunctionList()
        {
            List<string[]> list = new List<string[]>();
            FunctionInfo info = new FunctionInfo();
            // Only administrators get the user row. They also get the license row when the product
            // is an enterprise edition that is not a trial edition.
            if (LogOnManager.AccountType == Authoritykind.Administrator)
            {
                list.Add(info.UserInfo);
                if (ProductManager.Instance.ManifestInfo.IsEnterpriseEdtion() &&
                    !ProductManager.Instance.ManifestInfo.IsTrialEdtion())
                {
                    list.Add(info.LicenseInfo);
                }
            }
            // The manager row is added whatever the account type unless the trial period is -2. A
            // non-administrator in that case gets an empty table.
            if (DPMUtility.GetTrialPeriod() != -2)
            {
                list.Add(info.ManagerInfo);
            }
            return list.ToArray(); ;
        }

        private SSCTableView createFunctionList()
        {
            SSCTableView tableView = new SSCTableView();
            FunctionListTableModel model = new FunctionListTableModel(2);
            model.head = DPMUtility.CreateTableHeadRow(FuncListTableHead_Text, FuncListTableHead_Size);
            model.SetObjects(FunctionList());
            tableView = CommonUtility.CreateSSCTableView(model);
            return tableView;
        }

        public class FunctionListTableModel : SSCTableModel
        {
            public FunctionListTableModel(int columnCount)
                : base(columnCount)
            {
            }

            /// <summary>
            /// Each object is expected to be a FunctionInfo row of name, description and target id.
            /// Column 0 becomes a link built from the id at index 2, column 1 becomes a text cell,
            /// and any other column an empty cell.
            /// </summary>
            public override SSCTableCell ConvertToCell(Object obj, int column)
            {
                SSCTableCell tableCell = new SSCTableCell();
                var arr = obj as string[];
                switch (column)
                {
                    case 0:
                        tableCell = new SSCTableCell();
                        tableCell.type = "link";
                        tableCell.text = arr[0];
                        tableCell.href = DPMUtility.GetActionSelectedUrl(arr[2]);
                        break;
                    case 1:
                        tableCell = SSCTableCell.CreateTextCell(arr[1]);
                        break;
                }
                return tableCell;
            }
        }

        /// <summary>
        /// Holds the three possible rows as string arrays in the order name, description, id. A new
        /// instance is built on every FunctionList call.
        /// </summary>
        class FunctionInfo
        {
            string[] userInfo;
            string[] licenseInfo;
            string[] managerInfo;
            public FunctionInfo()
            {
                userInfo = new string[] { Resources.Messages.Text_User, Resources.Messages.Text_User_Description, "50000001" };
                licenseInfo = new string[] { Resources.Messages.Text_License, Resources.Messages.Text_License_Description, "50000002" };
                managerInfo = new string[] { Resources.Messages.Text_MgrServer, Resources.Messages.Text_ManagerServer_Description, "50000003" };
            }

            public string[] UserInfo
            {
                get
                {
                    return userInfo;
                }
            }

            public string[] LicenseInfo
            {
                get
                {
                    return licenseInfo;
                }
            }

            public string[] ManagerInfo
            {
                get
                {
                    return managerInfo;
                }
            }
        }
    }
}
