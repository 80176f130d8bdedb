/*
 * Handles a scenario-release request for one computer. Recv builds a computer-info object from the
 * factory, fills in the received UUID and a single MAC entry, and sets its scenario to an empty
 * string. Exec sends that object together with an assignment mode to the session's Execute API,
 * and Send writes back one result code.
 */
using Caltetix.Dpm.Model;

namespace Caltetix.Dpm.LibAPI {
    /// <summary>
    /// シナリオ割当解除のAPI
    /// </summary>
    public class LACReleaseScenario : LibAPICmd {
        private IComputerInfo _computerInfo;
        private int _webResult;
        /// <summary>
        /// The field is private and only assigned here, so every call passes AssignmentMode.Assign.
        /// </summary>
        private AssignmentMode _mode = AssignmentMode.Assign;

        /// <summary>
        /// Server->Clientデータ受信処理
        /// </summary>
        /// <param name="ConnTunnel">使用ソケット</param>
        public override void Recv(LibAPIConnTunnel ConnTunnel) {
            DpmLog.LibAPI.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.ENTER));

            // The factory result is cast to IComputerInfo, and the code below uses its MachineInfo
            // directly.
            _computerInfo = (IComputerInfo)ResourceFactory.CreateObject(typeof(IComputerInfo));

            lock (ConnTunnel) {
                _computerInfo.MachineInfo.UUID = ConnTunnel.ReadUTF8();
                // A one-element array is created. The MAC string is read second, after the UUID,
                // and its type is always set to Universal.
                _computerInfo.MachineInfo.MACAddress = new MacAddressInfo[1];

                MacAddressInfo macInfo = new MacAddressInfo();
                macInfo.MacType = MacKind.Universal;
                macInfo.MacValue = ConnTunnel.ReadUTF8();

                _computerInfo.MachineInfo.MACAddress[0] = macInfo;
            }

            // Set outside the lock because it does not touch the tunnel.
            _computerInfo.MachineInfo.Scenario = "";

            DpmLog.LibAPI.InfoFormat(ResourceMessages.GetMessageFromResource(ResourceMessages.UUID), _computerInfo.MachineInfo.UUID);
            // This logs the MacAddressInfo object itself, so the text comes from that type's
            // ToString.
            DpmLog.LibAPI.InfoFormat(ResourceMessages.GetMessageFromResource(ResourceMessages.MAC), _computerInfo.MachineInfo.MACAddress[0]);

            DpmLog.LibAPI.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.LEAVE));
        }

        /// <summary>
        /// メイン処理
        /// </summary>
        public override void Exec() {
            DpmLog.LibAPI.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.ENTER));

            // APIマネージャからAPIサービスを取得する。
            DpmAPIManager.GetAPI(SessionID).Execute.UpdateScenarioAssignment(_computerInfo, _mode);
            // Reached only if UpdateScenarioAssignment returns normally.
            _webResult = (int)LibAPIRetCode.LAE_Success;

            DpmLog.LibAPI.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.LEAVE));
        }

        /// <summary>
        /// Client->Serverデータ送信処理
        /// </summary>
        /// <param name="ConnTunnel">使用ソケット</param>
        public override void Send(LibAPIConnTunnel ConnTunnel) {
            DpmLog.LibAPI.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.ENTER));
            lock (ConnTunnel) {
                ConnTunnel.WriteInt(_webResult);
            }
            DpmLog.LibAPI.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.LEAVE));
        }
    }
}
