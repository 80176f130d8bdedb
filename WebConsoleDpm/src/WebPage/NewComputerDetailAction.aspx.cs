/*
 * Answers the new computer detail page, picking a path from the action parameter and always
 * writing one JSON object, which stays empty for an unknown action. The show path reads
 * extensionData as three colon-separated identifiers and returns a node path, two
 * license-dependent menus and a base information table. The delete path removes the computer and
 * tells the client which tree node to return to. getCMPUuidMacIP validates the identifier string
 * for both paths, and BaseInfoTableModel turns the same string into key/value rows.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using WebConsole.Dpm.Business;
using WebConsole.Dpm.Util;
using WebConsole.Common.Serialize;
using WebConsole.Common.Util;
using Caltetix.Dpm;
using Caltetix.Dpm.Model;
using log4net;

namespace WebConsole.Dpm.WebPage
{
    public partial class Resource_Computer_Action_NewComputerDetailAction : Util.SSCPage
    {
        private static ILog logger = DpmLog.WebConsole;

        protected void Page_Load(object sender, EventArgs e)
        {
            logger.InfoFormat("Enter : {0}.Page_Load", this.GetType().Name);
            WebConsole.Dpm.Util.DPMUtility.DumpHttpReuest(this.Request, logger);

            Hashtable dataSerializer = new Hashtable();
            switch (Request["action"])
            {
                case "show":
                    string strParams = Request["extensionData"];
                    // getCMPUuidMacIP throws unless extensionData has exactly three parts. Running
                    // it here, before InitBaseInfoTable reads the same parameter, keeps
                    // ConvertToRows from indexing past a shorter array.
                    string[] CMPIdentifires = getCMPUuidMacIP(strParams);
                    // The MAC address, element 1, is used as the node path label.
                    dataSerializer.Add("nodepath", DPMUtility.GetNodepath(Request["parentID"], CMPIdentifires[1], "void(0)"));
                    // Both menus come from the same Resource/NewComputerDetail configuration,
                    // differing only in the Resource or Configuration section, and both depend on
                    // CurrentLicenseValue.
                    SSCMenu menu = CustomConfigManager.Instance.CreateMenuByLicense("Resource",
                        "NewComputerDetail", "Resource", CurrentLicenseValue, Resources.Messages.ResourceManager);
                    dataSerializer.Add("ResourceMenu", menu);
                    menu = CustomConfigManager.Instance.CreateMenuByLicense("Resource",
                        "NewComputerDetail", "Configuration", CurrentLicenseValue, Resources.Messages.ResourceManager);
                    dataSerializer.Add("ConfigurationMenu", menu);
                    SSCObjectTableView baseInfoTable = InitBaseInfoTable(Request["extensionData"]);
                    dataSerializer.Add("baseinformationtable", baseInfoTable);
                    break;
                case "delete":
                    DeleteSelectedComputer();
                    // When the delete leaves no new computers, the client is sent to the computer
                    // group list node under the same manager. That node is built from the manager
                    // part of id and "00000001". Otherwise the client stays on the current id.
                    if (DpmAPIManager.GetAPI(Session.SessionID).Resource.GetNewCMPCount() == 0)
                    {
                        string strParentID = DPMUtility.CreateTreeNodeId(DPMUtility.GetManagerTreeNodeId(Request["id"]), 
                            "00000001", TreeNodeType.ComputerGroupList);
                        dataSerializer.Add("parentid", strParentID);
                        break;
                    }
                    else
                    {
                        dataSerializer.Add("parentid", Request["id"]);
                        break;
                    }
                default:
                    logger.Warn("Request[\"action\"] is error.");
                    break;

            }
            Response.Write(Common.Serialize.JsonSerializer.Instance.ToJson(dataSerializer));
            logger.InfoFormat("Exit : {0}.Page_Load", this.GetType().Name);
        }

        /// <summary>
        /// Initialize base information table.
        /// </summary>
        /// <param name="strParams">uuid:macAdress:ipAdress</param>
        /// <returns>base information table</returns>
        private SSCObjectTableView InitBaseInfoTable(string strParams)
        {
            logger.DebugFormat("Enter : {0}.InitBaseInfoTable", this.GetType().Name);

            BaseInfoTableModel tableModel = new BaseInfoTableModel();
            tableModel.SetObject(strParams);

            SSCObjectTableView objTableView = new SSCObjectTableView();
            objTableView.tableModel = tableModel;

            logger.DebugFormat("Exit : {0}.InitBaseInfoTable", this.GetType().Name);
            return objTableView;
        }

        /// <summary>
        /// Delete selected computer
        /// </summary>
        void DeleteSelectedComputer()
        {
            logger.DebugFormat("Enter : {0}.DeleteSelectedComputer", this.GetType().Name);

            string strParams = Request["extensionData"];
            string[] CMPIdentifires = getCMPUuidMacIP(strParams);
            // The computer is identified by UUID and MAC address only; the IP part is validated
            // but not used.
            ComputerIdentifier computerID = new ComputerIdentifier(CMPIdentifires[0], CMPIdentifires[1]);
            DpmAPIManager.GetAPI(Session.SessionID).Resource.DeleteComputer(computerID, false);

            logger.DebugFormat("Exit : {0}.DeleteSelectedComputer", this.GetType().Name);
        }

        /// <summary>
        /// Get uuid, macAddress and ipAddress from params.
        /// </summary>
        /// <param name="CMPUuidMacIPStr">uuid:macAdress:ipAdress</param>
        /// <returns>uuid, macAddress and ipAddress</returns>
        private string[] getCMPUuidMacIP(string CMPUuidMacIPStr)
        {
            if (string.IsNullOrEmpty(CMPUuidMacIPStr))
            {
                logger.Error("computerID is null");
                throw new Caltetix.Dpm.InternalOperationException(DpmWebErrorCode.ERR_COMMON);
            }

            // Example: "u1:m1:i1" splits into three parts and passes. A MAC written with colons,
            // such as 00:11:22:33:44:55, splits into more than three parts and is rejected.
            string[] CMPIdentifires = CMPUuidMacIPStr.Split(':');
            // Empty parts are allowed, so "::" passes as three empty strings.
            if (CMPIdentifires.Length != 3)
            {
                logger.Error("uuidMacIP is wrong");
                throw new Caltetix.Dpm.InternalOperationException(DpmWebErrorCode.ERR_COMMON);
            }

            return CMPIdentifires;
        }

        /// <summary>
        /// Base information table model
        /// </summary>
        private class BaseInfoTableModel : SSCObjectTableModel
        {
            /// <summary>
            /// Convert to Rows
            /// </summary>
            /// <param name="obj">parameter</param>
            /// <returns>Rows</returns>
            public override SSCTableRow[] ConvertToRows(object obj)
            {
                // Only null, non-string or empty input is rejected here; on the show path,
                // getCMPUuidMacIP has already checked the three-part shape.
                string strParams = obj as string;
                if (string.IsNullOrEmpty(strParams))
                {
                    logger.Error("Parameter is null");
                    throw new Caltetix.Dpm.InternalOperationException(DpmWebErrorCode.ERR_COMMON);
                }

                string[] CMPIdentifires = strParams.Split(':');
                List<SSCTableRow> rowList = new List<SSCTableRow>();
                // An empty UUID or IP shows the localized blank text, while the MAC is shown as
                // given even when empty. For example, "::" yields the placeholder, an empty
                // string, then the placeholder.
                if (string.IsNullOrEmpty(CMPIdentifires[0]))
                {
                    rowList.Add(DPMUtility.CreateKeyValueTableRow(Resources.Messages.Text_UUID, Resources.Messages.Text_BlankValue));
                }
                else
                {
                    rowList.Add(DPMUtility.CreateKeyValueTableRow(Resources.Messages.Text_UUID, CMPIdentifires[0]));
                }
                rowList.Add(DPMUtility.CreateKeyValueTableRow(Resources.Messages.Text_MACAddress, CMPIdentifires[1]));
                if (string.IsNullOrEmpty(CMPIdentifires[2]))
                {
                    rowList.Add(DPMUtility.CreateKeyValueTableRow(Resources.Messages.Text_IPAddress, Resources.Messages.Text_BlankValue));
                }
                else
                {
                    rowList.Add(DPMUtility.CreateKeyValueTableRow(Resources.Messages.Text_IPAddress, CMPIdentifires[2]));
                }
                return rowList.ToArray();
            }
        }
    }
}
