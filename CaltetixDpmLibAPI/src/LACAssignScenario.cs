/*
 * Assigns a scenario to one computer: Recv builds a computer description from three UTF-8 strings,
 * read in this order: the UUID, a single NIC MAC address and the scenario name. Exec hands that
 * description to the session's API. Send then writes result code 0, which Exec sets only after the
 * update call returns.
 */
using Caltetix.Dpm.Model;
using System.Web;

namespace Caltetix.Dpm.LibAPI
{
    public class LACAssignScenario : LibAPICmd
    {
        /// <summary>
        /// The _computer info.
        /// </summary>
        private IComputerInfo _computerInfo;

        /// <summary>
        /// Nothing in this class assigns this field, so every request passes AssignmentMode.NULL to
        /// UpdateScenarioAssignment.
        /// </summary>
        private AssignmentMode _mode = AssignmentMode.NULL;

        /// <summary>
        /// The _web result.
        /// </summary>
        private int _webResult;

        #region Recv

        public override void Recv(LibAPIConnTunnel ConnTunnel)
        {
            // log
            DpmLog.LibAPI.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.ENTER));

            lock (ConnTunnel)
            {
                // Each request gets a fresh description from ResourceFactory, and only the fields
                // read below are filled in.
                this._computerInfo = (IComputerInfo)ResourceFactory.CreateObject(typeof(IComputerInfo));
                this._computerInfo.MachineInfo.UUID = ConnTunnel.ReadUTF8();
                // The protocol carries exactly one MAC address, so the array always has a single
                // entry and its type is fixed to NIC.
                this._computerInfo.MachineInfo.MACAddress = new MacAddressInfo[1];
                MacAddressInfo mac = new MacAddressInfo();
                mac.MacType = MacKind.NIC;
                mac.MacValue = ConnTunnel.ReadUTF8();
                this._computerInfo.MachineInfo.MACAddress[0] = mac;
                this._computerInfo.MachineInfo.Scenario = ConnTunnel.ReadUTF8();
            }

            // log
            DpmLog.LibAPI.InfoFormat(ResourceMessages.GetMessageFromResource(ResourceMessages.UUID), this._computerInfo.MachineInfo.UUID);
            // This formats the MacAddressInfo object itself, so the logged text is whatever that
            // object's string conversion returns.
            DpmLog.LibAPI.InfoFormat(ResourceMessages.GetMessageFromResource(ResourceMessages.MAC),this._computerInfo.MachineInfo.MACAddress[0]);
            DpmLog.LibAPI.InfoFormat(ResourceMessages.GetMessageFromResource(ResourceMessages.SCENARIONAME), this._computerInfo.MachineInfo.Scenario);
            // log
            DpmLog.LibAPI.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.LEAVE));
        }

        #endregion
        #region Execute

        public override void Exec()
        {
            // log
            DpmLog.LibAPI.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.ENTER));

            // The computer is identified by the UUID and MAC read in Recv; if the API throws, Exec
            // leaves before the result code is set.
            DpmAPIManager.GetAPI(SessionID).Execute.UpdateScenarioAssignment(this._computerInfo, this._mode);
            this._webResult = (int)LibAPIRetCode.LAE_Success;

            // log
            DpmLog.LibAPI.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.LEAVE));
        }

        #endregion
        #region Send

        public override void Send(LibAPIConnTunnel ConnTunnel)
        {
            // log
            DpmLog.LibAPI.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.ENTER));

            lock (ConnTunnel)
            {
                ConnTunnel.WriteInt(this._webResult);
            }

            // log
            DpmLog.LibAPI.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.LEAVE));
        }

        #endregion
    }
}
