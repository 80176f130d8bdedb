/*
 * Handles the show and delete actions for one newly found computer, identified by a UUID, MAC and
 * IP triple passed in extensionData. For both actions, getCMPUuidMacIP validates that value: it
 * must be non-empty and split on ':' into exactly three parts. On show, the MAC part labels the
 * node path, two license menus are added, and BaseInfoTableModel turns the same value into UUID,
 * MAC and IP rows. On delete, the computer is removed by UUID and MAC, and the response tells the
 * client which tree node to return to. An unknown action writes the empty Hashtable.
 */
#region
using System;
using System.Collections;
using System.Collections.Generic;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using log4net;

using Caltetix.Dpm.Model;
using WebConsole.Common.Serialize;
using WebConsole.Common.Util;
using WebConsole.Dpm.Business;
using WebConsole.Dpm.Util;
#endregion

namespace WebConsole.Dpm.WebPage
{
    /// <summary>
    /// Show & delete a CMP client.
    /// </summary>
    public partial class Resource_Computer_Action_NewComputerDetailAction : SSCPage, IRequiresSessionState
    {
        //Logger
        private static readonly ILog logger = Caltetix.Dpm.DpmLog.WebConsole;

        #region define default profile and global ASA
        /// <summary>
        /// default profile and global ASA
        /// </summary>
        // The default profile as an instance of a derived class
        protected new ProfileCommon Profile
        {
            get
            {
                return (ProfileCommon)this.Context.Profile;
            }
        }

        // Because the Global ASA file is overwritten by other programs,
        // you should only access it by using the type cast
        protected new ASP.global_asax ApplicationInstance
        {
            get
            {
                return (ASP.global_asax)this.Context.ApplicationInstance;
            }
        }

        #endregion

        /// <summary>
        /// Page_Load
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            // Logs the runtime type name, which for a compiled page can be the generated subclass
            // rather than this class.
            logger.InfoFormat("Enter : {0}.Page_Load", this.GetType().Name);
            DPMUtility.DumpHttpReuest(Request, logger);
            Hashtable dataSerializer = new Hashtable();

            switch (Request["action"])
            {
                case "show":
                    string extensionData = Request["extensionData"];
                    // CmpUUIDMacIP[3]: uuid:Mac:ip.
                    string[] CmpUUIDMacIP = getCMPUuidMacIP(extensionData);

                    // Upadte nodepath
                    dataSerializer.Add("nodepath", DPMUtility.GetNodepath(Request["parentID"], CmpUUIDMacIP[1], URL_VOID));

                    // Create menu by license.
                    SSCMenu menu = CustomConfigManager.Instance.CreateMenuByLicense("Resource", "NewComputerDetail", "Resource", CurrentLicenseValue, Resources.Messages.ResourceManager);
                    dataSerializer.Add("ResourceMenu", menu);

                    // Create menu by license.
                    menu = CustomConfigManager.Instance.CreateMenuByLicense("Resource", "NewComputerDetail", "Configuration", CurrentLicenseValue, Resources.Messages.ResourceManager);
                    dataSerializer.Add("ConfigurationMenu", menu);

                    // Create the basic information table
                    SSCObjectTableView SSCView = InitBaseInfoTable(Request["extensionData"]);
                    dataSerializer.Add("baseinformationtable", SSCView);

                    break;
                case "delete":
                    // Deletion runs first, so the following count no longer includes the computer
                    // just removed.
                    DeleteSelectedComputer();
                    // When no new computers remain, the client is sent to the computer group list
                    // node under the manager node derived from the request id; otherwise it stays
                    // on the current node.
                    if (DpmAPIManager.GetAPI(Session.SessionID).Resource.GetNewCMPCount().Equals(0))
                    {
                        string treeID = DPMUtility.CreateTreeNodeId(DPMUtility.GetManagerTreeNodeId(Request["id"]), "00000001", TreeNodeType.ComputerGroupList);
                        dataSerializer.Add("parentid", treeID);
                    }
                    else
                    {
                        dataSerializer.Add("parentid", Request["id"]);
                    }
                    break;
                default:
                    logger.Warn("Request[\"action\"] is error.");
                    break;
            }

            Response.Write(JsonSerializer.Instance.ToJson(dataSerializer));
            logger.InfoFormat("Exit : {0}.Page_Load", this.GetType().Name);
        }

        #region Private Method

        /// <summary>
        /// Initialize the view.
        /// </summary>
        /// <returns>SSCObjectTableView</returns>
        /// <param name="strParams">parameter: <uuid:mac:ip></param>
        private SSCObjectTableView InitBaseInfoTable(string strParams)
        {
            logger.DebugFormat("Enter : {0}.InitBaseInfoTable", this.GetType().Name);

            BaseInfoTableModel baseInfoTable = new BaseInfoTableModel();
            // The model only stores the raw string here; ConvertToRows parses it when the rows are
            // requested.
            baseInfoTable.SetObject(strParams);

            SSCObjectTableView SSCTableView = new SSCObjectTableView();
            SSCTableView.tableModel = baseInfoTable;

            logger.DebugFormat("Exit : {0}.InitBaseInfoTable", this.GetType().Name);
            return SSCTableView;
        }

        /// <summary>
        /// SSCObjectTableModel factory (inner class).
        /// </summary>
        private class BaseInfoTableModel : SSCObjectTableModel
        {
            /// <summary>
            /// Convert an object to multiple rows, each of which having two cells.
            /// </summary>
            public override SSCTableRow[] ConvertToRows(object obj)
            {
                string uuidMacIP = obj as string;
                // A non-string object also becomes null through as, so it is rejected by the same
                // check.
                if (string.IsNullOrEmpty(uuidMacIP))
                {
                    logger.Error("Parameter is null");
                    throw new InternalOperationException(7890);
                }
                // Parameter contains uuid:mac:ip
                string[] uuidMacIpAddStrArr = uuidMacIP.Split(':');

                List<SSCTableRow> rowList = new List<SSCTableRow>();
                // Empty UUID or IP parts show the blank-value text, while the MAC part is shown as
                // is, even when empty; for example, U:M: gives rows U, M and the blank text.
                if (string.IsNullOrEmpty(uuidMacIpAddStrArr[0]))
                {
                    // Create UUID row
                    rowList.Add(DPMUtility.CreateKeyValueTableRow(Resources.Messages.Text_UUID, Resources.Messages.Text_BlankValue));
                }
                else
                {
                    // Create UUID row
                    rowList.Add(DPMUtility.CreateKeyValueTableRow(Resources.Messages.Text_UUID, uuidMacIpAddStrArr[0]));
                }

                // Create mac address row
                rowList.Add(DPMUtility.CreateKeyValueTableRow(Resources.Messages.Text_MACAddress, uuidMacIpAddStrArr[1]));

                if (string.IsNullOrEmpty(uuidMacIpAddStrArr[2]))
                {
                    // Create Ip address row
                    rowList.Add(DPMUtility.CreateKeyValueTableRow(Resources.Messages.Text_IPAddress, Resources.Messages.Text_BlankValue));
                }
                else
                {
                    // Create Ip address row
                    rowList.Add(DPMUtility.CreateKeyValueTableRow(Resources.Messages.Text_IPAddress, uuidMacIpAddStrArr[2]));
                }

                return rowList.ToArray();
            }
        }

        /// <summary>
        /// Delete the CMP client.
        /// </summary>
        private void DeleteSelectedComputer()
        {
            logger.DebugFormat("Enter : {0}.DeleteSelectedComputer", this.GetType().Name);
            string extensionData = Request["extensionData"];
            string[] CmpUUIDMacIP = getCMPUuidMacIP(extensionData);
            // Only the UUID and MAC identify the computer for deletion; the IP part is not used.
            ComputerIdentifier identifier = new ComputerIdentifier(CmpUUIDMacIP[0], CmpUUIDMacIP[1]);
            DpmAPIManager.GetAPI(Session.SessionID).Resource.DeleteComputer(identifier);
            logger.DebugFormat("Exit : {0}.DeleteSelectedComputer", this.GetType().Name);
        }

        /// <summary>
        /// Get the parameter: uuid:mac:ip
        /// </summary>
        /// <param name="CMPUuidMacIPStr">paraneters, for example,uuid:12:12</param>
        /// <returns>string arrary</returns>
        private string[] getCMPUuidMacIP(string CMPUuidMacIPStr)
        {
            if (string.IsNullOrEmpty(CMPUuidMacIPStr))
            {
                logger.Error("computerID is null");
                throw new InternalOperationException(7890);
            }

            // Any colon inside a part adds extra pieces, and the count check then rejects the
            // value. Empty parts are kept, so :: passes as three empty strings.
            string[] CmpUUIDMacIP = CMPUuidMacIPStr.Split(':');
            if (CmpUUIDMacIP.Length != 3)
            {
                logger.Error("uuidMacIP is wrong");
                throw new InternalOperationException(7890);
            }
            return CmpUUIDMacIP;
        }

        #endregion
    }
}
