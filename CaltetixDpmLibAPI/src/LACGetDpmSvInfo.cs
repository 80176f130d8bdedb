/*
 * Answers a console request for the server's full state. Recv reads nothing, Exec fetches one
 * DpmServerAllInfo snapshot for the session into a field, and Send serialises that snapshot to the
 * tunnel. Send reads the field without checks, so Exec must finish first; when the fetch returns
 * null, Exec logs the failure and throws instead. The reply is a fixed sequence: result code,
 * trial days, subnet mask, privilege flag, an optional guard string, scenarios, images, groups
 * with their computers, and new computers. The reading side must consume the fields in exactly
 * this order.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Diagnostics;
using System.Net.Sockets;

using Caltetix.Dpm.Model;

namespace Caltetix.Dpm.LibAPI
{
    public class LACGetDpmSvInfo : LibAPICmd
    {
        /// <summary>
        /// Snapshot filled by Exec and read by Send; it stays null until Exec has fetched a
        /// non-null value.
        /// </summary>
        private DpmServerAllInfo _dpmServerAllInfo;
        /// <summary>
        /// Result code written first in the reply; Exec sets it to 0 only after a non-null fetch.
        /// </summary>
        private int _webResult;        

        /// <summary>
        /// The request carries no parameters, so nothing is read from the tunnel.
        /// </summary>
        public override void Recv(LibAPIConnTunnel ConnTunnel)
        {

        }

        public override void Exec()
        {
            DpmLog.LibAPI.Debug( ResourceMessages.GetMessageFromResource( ResourceMessages.ENTER ) );

            // サーバ情報取得
            _dpmServerAllInfo = DpmAPIManager.GetAPI(SessionID).GetAllInfo();
            // A null snapshot becomes an InternalOperationException, which is logged with its code
            // and message before it is thrown to the caller.
            if (null == _dpmServerAllInfo)
            {
                InternalOperationException e = new InternalOperationException(DpmWebErrorCode.ERR_COMMON);
                DpmLog.LibAPI.Error(Convert.ToString( e.Error.ErrorCode ) + ResourceMessages.SPLITCOLON + e.Error.Message);
                throw e;
            }
            _webResult = (int)LibAPIRetCode.LAE_Success;

            DpmLog.LibAPI.Debug( ResourceMessages.GetMessageFromResource( ResourceMessages.LEAVE ) );
        }

        public override void Send(LibAPIConnTunnel ConnTunnel)
        {
            DpmLog.LibAPI.Debug( ResourceMessages.GetMessageFromResource( ResourceMessages.ENTER ) );

            // Holding the tunnel's lock for the whole reply keeps this sequence of writes
            // contiguous against other code that locks the same tunnel object.
            lock (ConnTunnel)
            {
                ConnTunnel.WriteInt(_webResult);

                //試用期限の残り日数
                ConnTunnel.WriteInt(_dpmServerAllInfo.TrialPeriod);

                //サブネットマスク
                ConnTunnel.WriteUTF8(_dpmServerAllInfo.DpmServerInfo.SubnetMask);

                //利用権有無
                ConnTunnel.WriteBoolean(_dpmServerAllInfo.IsUpdatePrivilege);

                // The guard string is written only when the privilege flag just sent is true, so
                // the reader must check that boolean before deciding whether a string follows.
                if (_dpmServerAllInfo.IsUpdatePrivilege)
                {
                    //コンソールの機能ガード
                    StringBuilder sbConsoleGuard = new StringBuilder();
                    sbConsoleGuard.Append((int)_dpmServerAllInfo.Guard.AddComputer);
                    sbConsoleGuard.Append((int)_dpmServerAllInfo.Guard.DeleteComputer);
                    sbConsoleGuard.Append((int)_dpmServerAllInfo.Guard.AddGroup);
                    sbConsoleGuard.Append((int)_dpmServerAllInfo.Guard.DeleteGroup);

                    sbConsoleGuard.Append((int)_dpmServerAllInfo.Guard.CreateScenario); 
                    sbConsoleGuard.Append((int)_dpmServerAllInfo.Guard.UpdateScenario); 
                    sbConsoleGuard.Append((int)_dpmServerAllInfo.Guard.DeleteScenario); 
                    sbConsoleGuard.Append((int)_dpmServerAllInfo.Guard.AssignmentScenario); 
                    sbConsoleGuard.Append((int)_dpmServerAllInfo.Guard.RelaseScenario); 
                    sbConsoleGuard.Append((int)_dpmServerAllInfo.Guard.ExecutionScenario); 
                    sbConsoleGuard.Append((int)_dpmServerAllInfo.Guard.StopScenario);

                    sbConsoleGuard.Append((int)_dpmServerAllInfo.Guard.ChangeClientPassword); 
                    sbConsoleGuard.Append((int)_dpmServerAllInfo.Guard.OnOff); 
                    sbConsoleGuard.Append((int)_dpmServerAllInfo.Guard.DIBExec); 
                    sbConsoleGuard.Append((int)_dpmServerAllInfo.Guard.DownloadSetting);

                    sbConsoleGuard.Append((int)_dpmServerAllInfo.Guard.AuOptionSetting);
                    sbConsoleGuard.Append((int)_dpmServerAllInfo.Guard.AuTimeSetting);
                    ConnTunnel.WriteUTF8(sbConsoleGuard.ToString());

                }

                //シナリオ情報の件数
                ConnTunnel.WriteInt(_dpmServerAllInfo.AllScenarios.Count);
                //シナリオ情報の一覧
                foreach (IScenarioInfo sinfo in _dpmServerAllInfo.AllScenarios)
                {
                    // Each scenario contributes a name string followed by its tag integer.
                    ConnTunnel.WriteUTF8(sinfo.ScenarioName);
                    ConnTunnel.WriteInt(sinfo.ScenarioTagInfo);
                }
                //認証イメージファイル数
                ConnTunnel.WriteInt(_dpmServerAllInfo.AllImages.Count);
                //認証イメージファイル名の一覧
                foreach (IImageInfo iinfo in _dpmServerAllInfo.AllImages)
                {
                    // Four fields go out per image, in this order: name, description, image type
                    // as an int, and creation time as a string.
                    ConnTunnel.WriteUTF8(iinfo.Name);
                    ConnTunnel.WriteUTF8(iinfo.Description);
                    ConnTunnel.WriteInt((int )iinfo.ImageType);
                    ConnTunnel.WriteUTF8(iinfo.CreateDateTime);
                }

                // The group count comes first; each group then sends a tagged summary string, an
                // int count and that many computer strings.
                ConnTunnel.WriteInt(_dpmServerAllInfo.AllGroups.Count);
                foreach (IGroupInfo ginfo in _dpmServerAllInfo.AllGroups)
                {
                    IList<IComputerInfo> groupComputers = new List<IComputerInfo>();
                    for (int i = 0; i < _dpmServerAllInfo.AllComputers.Count; ++i)
                    {
                        IComputerInfo cinfo = _dpmServerAllInfo.AllComputers[i];
                        if (!string.IsNullOrEmpty(cinfo.MachineInfo.FullGroupPath))
                        {
                            groupComputers.Add(cinfo);
                        }
                    }
                    
                    // The summary alternates resource-supplied key labels with values and ends
                    // with the KEY_END label; the kind is always 1, ICMB is always 0 and the
                    // computer count is the size of groupComputers.
                    StringBuilder gs = new StringBuilder();
                    gs.Append(ResourceMessages.GetMessageFromResource(ResourceMessages.KEY_NAME));
                    gs.Append(ginfo.Name);
                    gs.Append(ResourceMessages.GetMessageFromResource(ResourceMessages.KEY_KIND));
                    gs.Append(1);
                    gs.Append(ResourceMessages.GetMessageFromResource(ResourceMessages.KEY_ICMB));
                    gs.Append(0);
                    gs.Append(ResourceMessages.GetMessageFromResource(ResourceMessages.KEY_CMPCOUNT));
                    gs.Append(groupComputers.Count);
                    gs.Append(ResourceMessages.GetMessageFromResource(ResourceMessages.KEY_END));

                    ConnTunnel.WriteUTF8(gs.ToString());
                    // The same count is sent again as a plain int so the reader knows how many
                    // computer strings follow.
                    ConnTunnel.WriteInt(groupComputers.Count);
                    foreach (IComputerInfo cinfo in groupComputers)
                    {
                        // Each computer string uses the same label/value layout. ASIGN is always
                        // appended as the bool text "True", UNIT as -1, SLOT as 1, and ROW, COL
                        // and SHUTDOWN as 0, while the remaining values come from MachineInfo.
                        StringBuilder cs = new StringBuilder();
                        cs.Append(ResourceMessages.GetMessageFromResource(ResourceMessages.KEY_NAME));
                        cs.Append(cinfo.MachineInfo.ComputerName);
                        cs.Append(ResourceMessages.GetMessageFromResource(ResourceMessages.KEY_MACHINENAME));
                        cs.Append(cinfo.MachineInfo.HostName);
                        cs.Append(ResourceMessages.GetMessageFromResource(ResourceMessages.KEY_UUID));
                        cs.Append(cinfo.MachineInfo.UUID);
                        cs.Append(ResourceMessages.GetMessageFromResource(ResourceMessages.KEY_MACA));
                        cs.Append(DataAccessHelper.GetMutilMacStirng(cinfo.MachineInfo.MACAddress));
                        cs.Append(ResourceMessages.GetMessageFromResource(ResourceMessages.KEY_OSNAME));
                        cs.Append(cinfo.MachineInfo.OSInfo.OSName);
                        cs.Append(ResourceMessages.GetMessageFromResource(ResourceMessages.KEY_ASIGN));
                        cs.Append(true);
                        cs.Append(ResourceMessages.GetMessageFromResource(ResourceMessages.KEY_SNAME));
                        cs.Append(cinfo.MachineInfo.Scenario);
                        cs.Append(ResourceMessages.GetMessageFromResource(ResourceMessages.KEY_STATUS));
                        // Status and AU status are cast to int, so the numeric enum value goes on
                        // the wire rather than its name.
                        cs.Append((int)cinfo.MachineInfo.iStatus);
                        cs.Append(ResourceMessages.GetMessageFromResource(ResourceMessages.KEY_UNIT));
                        cs.Append(-1L);
                        cs.Append(ResourceMessages.GetMessageFromResource(ResourceMessages.KEY_SLOT));
                        cs.Append(1);
                        cs.Append(ResourceMessages.GetMessageFromResource(ResourceMessages.KEY_ROW));
                        cs.Append(0); 
                        cs.Append(ResourceMessages.GetMessageFromResource(ResourceMessages.KEY_COL));
                        cs.Append(0);
                        cs.Append(ResourceMessages.GetMessageFromResource(ResourceMessages.KEY_GRP));
                        cs.Append(cinfo.MachineInfo.GroupName);
                        cs.Append(ResourceMessages.GetMessageFromResource(ResourceMessages.KEY_SHUTDOWN));
                        cs.Append(0);
                        cs.Append(ResourceMessages.GetMessageFromResource(ResourceMessages.KEY_AUSTATUS));
                        cs.Append((int)cinfo.MachineInfo.AUStatus);
                        cs.Append(ResourceMessages.GetMessageFromResource(ResourceMessages.KEY_END));

                        ConnTunnel.WriteUTF8(cs.ToString());
                        
                    }
                }

                //新規クライアント情報の件数
                ConnTunnel.WriteInt(_dpmServerAllInfo.AllNewComputers.Count);
                //新規クライアント情報の一覧
                foreach (IComputerInfo cinfo in _dpmServerAllInfo.AllNewComputers)
                {
                    // New computers are sent as plain UUID and primary MAC value pairs, without
                    // the tagged string layout.
                    ConnTunnel.WriteUTF8(cinfo.MachineInfo.UUID);
                    ConnTunnel.WriteUTF8(cinfo.MachineInfo.PrimaryMACAddress.MacValue);
                }
            }

            DpmLog.LibAPI.Debug( ResourceMessages.GetMessageFromResource( ResourceMessages.LEAVE ) );
            
        }
    }
}
