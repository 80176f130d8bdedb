/*
 * Returns details for the target machines named in the request. Recv reads a count and, for each
 * machine, a UUID, a MAC address and two flags that become search criteria. Exec passes the whole
 * list to the management API's target lookup, and Send writes one record per returned machine. A
 * null lookup result raises an internal operation error instead of a reply. Every record carries
 * identity and error fields, but the detailed block follows only when that machine's error code is
 * 0, so the receiver must check the code before reading on.
 */
using System;
using System.Collections.Generic;
using Caltetix.Dpm.Model;

namespace Caltetix.Dpm.LibAPI
{
    public class LACGetTgtData : LibAPICmd
    {                     
        /// <summary>
        /// Search criteria built by Recv, one entry per machine in request order.
        /// </summary>
        private IList<ComputerSearchInfo> _computerSearchInfoList;
        /// <summary>
        /// Results from Exec; Send casts each entry to ComputerInfo to reach its MachineInfo.
        /// </summary>
        private IList<IComputerInfo> _computerInfoList;
        private int _webResult;

        public override void Recv(LibAPIConnTunnel ConnTunnel)
        {
            DpmLog.LibAPI.Debug(Caltetix.Dpm.Model.ResourceMessages.GetMessageFromResource(Caltetix.Dpm.Model.ResourceMessages.ENTER));
            
            int cnt = 0;
            string uuid, mac;
            bool powerStatusKind, agentStatus;
            
                lock (ConnTunnel)
                {
                    //台数
                    cnt=ConnTunnel.ReadInt();
                    DpmLog.LibAPI.InfoFormat(Caltetix.Dpm.Model.ResourceMessages.GetMessageFromResource(Caltetix.Dpm.Model.ResourceMessages.COMPUTERCOUNT), cnt);
                    _computerSearchInfoList = new List<ComputerSearchInfo>();
                    for (int i = 0; i < cnt; i++)
                    {
                        //uuid
                        uuid = ConnTunnel.ReadUTF8();
                        DpmLog.LibAPI.DebugFormat(Caltetix.Dpm.Model.ResourceMessages.GetMessageFromResource(Caltetix.Dpm.Model.ResourceMessages.UUID), uuid);
                        //mac
                        mac = ConnTunnel.ReadUTF8();
                        DpmLog.LibAPI.DebugFormat(Caltetix.Dpm.Model.ResourceMessages.GetMessageFromResource(Caltetix.Dpm.Model.ResourceMessages.MAC), mac);
                        //電源状態
                        powerStatusKind = ConnTunnel.ReadBoolean();
                        //クライアント状態
                        agentStatus = ConnTunnel.ReadBoolean();
                        // The power flag picks Local when true and NotGet when false. For example,
                        // a machine sent with true, false gets GetPowerStatus Local and
                        // GetAgentStatus false.
                        _computerSearchInfoList.Add(new ComputerSearchInfo
                        { 
                            ID = new ComputerIdentifier(uuid, mac),
                            GetPowerStatus = powerStatusKind ? GetPowerStatusKind.Local : GetPowerStatusKind.NotGet,
                            GetAgentStatus = agentStatus,
                        });
                    }
                }
            
            DpmLog.LibAPI.Debug(Caltetix.Dpm.Model.ResourceMessages.GetMessageFromResource(Caltetix.Dpm.Model.ResourceMessages.LEAVE));
        }

        public override void Exec()
        {
            DpmLog.LibAPI.Debug(Caltetix.Dpm.Model.ResourceMessages.GetMessageFromResource(Caltetix.Dpm.Model.ResourceMessages.ENTER));

            // The search list, 0 and GetServiceStatusKind.Local are passed to the session's
            // resource API, which decides what the 0 argument selects.
            _computerInfoList = DpmAPIManager.GetAPI(SessionID).Resource.GetTargetInfo(_computerSearchInfoList, 0, GetServiceStatusKind.Local);
            
            if (_computerInfoList != null)
            {
                  _webResult = (int)LibAPIRetCode.LAE_Success;
            }
            else
            {
                // Same failure path as the other commands: code 7890 is logged with its message,
                // and the exception propagates past the LEAVE trace.
                InternalOperationException opex = new InternalOperationException(DpmWebErrorCode.ERR_COMMON);
                DpmLog.LibAPI.Error(Convert.ToString(opex.Error.ErrorCode) + Caltetix.Dpm.Model.ResourceMessages.SPLITCOLON + opex.Error.Message);
                throw opex;
            }

            DpmLog.LibAPI.Debug(Caltetix.Dpm.Model.ResourceMessages.GetMessageFromResource(Caltetix.Dpm.Model.ResourceMessages.LEAVE));
        }

        public override void Send(LibAPIConnTunnel ConnTunnel)
        {
            DpmLog.LibAPI.Debug(Caltetix.Dpm.Model.ResourceMessages.GetMessageFromResource(Caltetix.Dpm.Model.ResourceMessages.ENTER));
            
            ComputerInfo computerInfo;
                        
                lock (ConnTunnel)
                {
                    ConnTunnel.WriteInt(_webResult);

                    // The count written is the number of results returned, not the number
                    // requested, so the receiver loops over what came back.
                    ConnTunnel.WriteInt(_computerInfoList.Count);
                    foreach (IComputerInfo computerInfo_base in _computerInfoList)
                    {
                        // The cast requires each returned entry to be a ComputerInfo so that
                        // MachineInfo can be read.
                        computerInfo = (ComputerInfo)computerInfo_base;
                        ConnTunnel.WriteUTF8(computerInfo.MachineInfo.UUID);
                        // The MAC value is converted by DataAccessHelper.GetMutilMacStirng and
                        // sent as one UTF-8 field.
                        ConnTunnel.WriteUTF8(DataAccessHelper.GetMutilMacStirng(computerInfo.MachineInfo.MACAddress));
                        ConnTunnel.WriteInt(computerInfo.MachineInfo.ErrorCode);
                        ConnTunnel.WriteUTF8(computerInfo.MachineInfo.ErrorMessage);
                        // When ErrorCode is nonzero the record ends after the error message. A
                        // failed machine therefore takes four fields, and a successful one takes
                        // those four plus the detailed block below.
                        if (computerInfo.MachineInfo.ErrorCode == 0)
                        {
                            ConnTunnel.WriteUTF8(computerInfo.MachineInfo.GroupName);                                       //グループ名
                            ConnTunnel.WriteUTF8(computerInfo.MachineInfo.FullGroupPath);                                       //完全的グループパス
                            ConnTunnel.WriteUTF8(computerInfo.MachineInfo.ComputerName);                                    //コンピュータ名
                            ConnTunnel.WriteUTF8(computerInfo.MachineInfo.HostName);                                        //ホスト名
                            ConnTunnel.WriteUTF8(DataAccessHelper.GetMutilIPStirng(computerInfo.MachineInfo.IP));                                  //IPアドレス（IPv4）
                            ConnTunnel.WriteUTF8(DataAccessHelper.GetMutilIPStirng(computerInfo.MachineInfo.IPv6));                                 //IPアドレス（IPv6）
                            ConnTunnel.WriteUTF8(computerInfo.MachineInfo.KernelInfo.KernelID);                             //ICカードのKernerID
                            ConnTunnel.WriteUTF8(computerInfo.MachineInfo.KernelInfo.SetDispName);                          //ICカードの登録名
                            // These two ints are constants, not taken from MachineInfo, so every
                            // record sends the same values here.
                            ConnTunnel.WriteInt(1);                                                                 //ICカードの有無 未接続／接続
                            ConnTunnel.WriteInt(-1);                                                        //検索結果 反映結果が見えるようにするために、-1
                            // Status and enum values are cast to int for the wire, so the receiver
                            // sees their underlying numbers.
                            ConnTunnel.WriteInt((int)computerInfo.MachineInfo.iStatus);                                     //サーバ状態
                            ConnTunnel.WriteInt(computerInfo.MachineInfo.OPErrorCode);                                              //エラーコード（１以上クライアントトラブル）               
                            ConnTunnel.WriteUTF8(computerInfo.MachineInfo.OPErrorMessage);                                          //エラーメッセージ
                            ConnTunnel.WriteInt((int)computerInfo.MachineInfo.PowerStatus);                                 //電源状態
                            ConnTunnel.WriteBoolean(computerInfo.MachineInfo.AgentStatus);                                  //クライアント状態
                            ConnTunnel.WriteInt((int)computerInfo.MachineInfo.AUStatus);                                    //アップデート状態
                            // Scenario selection and progress are always sent as 0 by this
                            // command, whatever the machine's state.
                            ConnTunnel.WriteInt(0);                                                                 //シナリオ選択状態
                            ConnTunnel.WriteInt(0);                                                                 //シナリオ進捗率
                            ConnTunnel.WriteInt((int)computerInfo.MachineInfo.Architecture);                                //アーキテクチャ
                            ConnTunnel.WriteInt((int)computerInfo.MachineInfo.OSInfo.OSType);                              //OS種類
                            ConnTunnel.WriteUTF8(computerInfo.MachineInfo.OSInfo.OSName);                                   //OS名
                            ConnTunnel.WriteUTF8(computerInfo.MachineInfo.OSInfo.OSVersion);                                //OSバージョン
                            ConnTunnel.WriteUTF8(computerInfo.MachineInfo.OSInfo.OSLanguage);                               //OS言語
                            ConnTunnel.WriteUTF8(computerInfo.MachineInfo.OSInfo.ServicePack);                              //Servicepack
                            ConnTunnel.WriteUTF8(computerInfo.MachineInfo.OSInfo.SPVersion);                                //Servicepackバージョン
                            ConnTunnel.WriteInt((int)computerInfo.MachineInfo.AgentType);                                   //クライアント種類
                            ConnTunnel.WriteUTF8(computerInfo.MachineInfo.UpdateTime);                                //内部情報更新時間
                            ConnTunnel.WriteUTF8(computerInfo.MachineInfo.Scenario);                                //割り当てられているシナリオ
                            // String arrays use WriteStringArray, an encoding separate from the
                            // UTF-8 strings around them.
                            ConnTunnel.WriteStringArray(computerInfo.MachineInfo.AppInfo);                                  //アプリケーション
                            ConnTunnel.WriteStringArray(computerInfo.MachineInfo.HotfixInfo);                               //Hotfix
                            ConnTunnel.WriteBoolean(computerInfo.MachineInfo.BComputerName);                                //コンピュータ名変更結果
                            // The network fields end the record, and the next machine's UUID
                            // follows right after the subnet mask.
                            ConnTunnel.WriteBoolean(computerInfo.MachineInfo.Network.NetworkSign);                          //ネットワーク機能
                            ConnTunnel.WriteUTF8(computerInfo.MachineInfo.Network.DefaultGateway);                          //デフォルトゲートウェイ
                            ConnTunnel.WriteUTF8(computerInfo.MachineInfo.Network.SubnetMask);                              //サブネットマスク
                        }
                    }
                }
            
            DpmLog.LibAPI.Debug(Caltetix.Dpm.Model.ResourceMessages.GetMessageFromResource(Caltetix.Dpm.Model.ResourceMessages.LEAVE));
        }
    }
}
