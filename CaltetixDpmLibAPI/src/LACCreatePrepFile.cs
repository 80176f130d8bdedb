/*
 * Decodes a Windows preparation request from the connection into a PrepCompInfo, passes it to the
 * session's execution service, and replies with one result integer. Recv, Exec and Send must run
 * in that order, sharing _perCompInfo and _webResult. Recv reads identity, per-NIC network
 * settings, membership details and commands in a fixed wire order that must match the sender field
 * for field.
 */
using System;
using System.Collections.Generic;
using Caltetix.Dpm.Model;

namespace Caltetix.Dpm.LibAPI
{
    public class LACCreatePrepFile : LibAPICmd
    {
        #region private variable

        /// <summary>
        /// Built by Recv and handed to SetPrepInfo by Exec; it is null before Recv runs.
        /// </summary>
        private PrepCompInfo _perCompInfo;
        /// <summary>
        /// Result code for Send; Exec sets it to 0 only after SetPrepInfo returns.
        /// </summary>
        private int _webResult;

        #endregion
        # region instance methods

        public override void Recv(LibAPIConnTunnel ConnTunnel)
        {
            DpmLog.LibAPI.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.ENTER));

            // Holding the tunnel lock for the whole read keeps this request's fields contiguous in
            // the stream.
            lock (ConnTunnel)
            {
                _perCompInfo = new PrepCompInfo();

                _perCompInfo.ScenarioName = ConnTunnel.ReadUTF8();
                DpmLog.LibAPI.InfoFormat(ResourceMessages.GetMessageFromResource(ResourceMessages.SCENARIONAME), _perCompInfo.ScenarioName);
                
                _perCompInfo.CreateAlways = ConnTunnel.ReadBoolean();
                _perCompInfo.SkipMasterFileFlag = ConnTunnel.ReadBoolean();
                
                _perCompInfo.ServerName = ConnTunnel.ReadUTF8();

                _perCompInfo.UUID = ConnTunnel.ReadUTF8();
                DpmLog.LibAPI.InfoFormat(ResourceMessages.GetMessageFromResource(ResourceMessages.UUID), _perCompInfo.UUID);

                _perCompInfo.MacAddress = ConnTunnel.ReadUTF8();
                DpmLog.LibAPI.InfoFormat(ResourceMessages.GetMessageFromResource(ResourceMessages.MAC), _perCompInfo.MacAddress);

                // The OS type arrives as an integer between the MAC address and the user name, so
                // it must be read here to keep the later strings aligned.
                _perCompInfo.OSType = ConnTunnel.ReadInt();

                _perCompInfo.UserName = ConnTunnel.ReadUTF8();
                _perCompInfo.CompName = ConnTunnel.ReadUTF8();
                _perCompInfo.ProductKey = ConnTunnel.ReadUTF8();
                _perCompInfo.AdminPasswd = ConnTunnel.ReadUTF8();
                int nicNum = ConnTunnel.ReadInt();
                // Zero NICs yields an empty array. A negative count logs the error code and
                // message, throws LibApiRead_0002 and stops reading.
                if (nicNum >= 0)
                {
                    List<NICInfo> nicInfoList = new List<NICInfo>();
                    for (int i = 0; i < nicNum; i++)
                    {
                        NICInfo nicInfo = new NICInfo();

                        nicInfo.MacAddress = ConnTunnel.ReadUTF8();
                        nicInfo.IPAddress = ConnTunnel.ReadStringArray();
                        nicInfo.IPV6Address = ConnTunnel.ReadStringArray();
                        nicInfo.NetMask = ConnTunnel.ReadStringArray();
                        nicInfo.GateWay = ConnTunnel.ReadStringArray();
                        // Unlike the Linux request, each NIC here keeps its own DNS array and also
                        // carries a WINS array.
                        nicInfo.DNS = ConnTunnel.ReadStringArray();
                        nicInfo.Wins = ConnTunnel.ReadStringArray();
                        //windows IPv6Info
                        nicInfo.Dhcpv6 = ConnTunnel.ReadInt();
                        // The IPv6 arrays come as DNS, gateway, then prefix, followed by the
                        // router-discovery flag. This order differs from the Linux handler.
                        nicInfo.Dsnv6 = ConnTunnel.ReadStringArray();
                        nicInfo.GateWayv6 = ConnTunnel.ReadStringArray();
                        nicInfo.Prefixv6 = ConnTunnel.ReadStringArray();
                        nicInfo.BRouterDiscoverEnabled = ConnTunnel.ReadBoolean();

                        nicInfoList.Add(nicInfo);
                    }
                    _perCompInfo.NicInfoList = nicInfoList.ToArray();
                }
                else
                {
                    InternalOperationException ex = new InternalOperationException(OperationExceptionCode.LibApiRead_0002);
                    DpmLog.LibAPI.Error(Convert.ToString(ex.Error.ErrorCode) + ResourceMessages.SPLITCOLON + ex.Error.Message);
                    throw ex;
                }

                // The four strings after the NIC list fill WorkName, DomName, DomAccount and
                // DomPasswd in that order.
                _perCompInfo.WorkName = ConnTunnel.ReadUTF8();
                _perCompInfo.DomName = ConnTunnel.ReadUTF8();
                _perCompInfo.DomAccount = ConnTunnel.ReadUTF8();
                _perCompInfo.DomPasswd = ConnTunnel.ReadUTF8();
                // Commands arrive as one string array appended in order, not as a count followed
                // by separate strings as in the Linux request.
                _perCompInfo.ComandList.AddRange(ConnTunnel.ReadStringArray());
            }
            DpmLog.LibAPI.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.LEAVE));
        }

        public override void Exec()
        {
            DpmLog.LibAPI.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.ENTER));

            // If SetPrepInfo throws, _webResult is not assigned and the exception propagates out
            // of Exec.
            DpmAPIManager.GetAPI(this.SessionID).Execute.SetPrepInfo(_perCompInfo);
            _webResult = (int)LibAPIRetCode.LAE_Success;

            DpmLog.LibAPI.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.LEAVE));
        }

        public override void Send(LibAPIConnTunnel ConnTunnel)
        {
            DpmLog.LibAPI.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.ENTER));

            lock (ConnTunnel)
            {
                // The reply consists only of this result integer.
                ConnTunnel.WriteInt(_webResult);
            }
            DpmLog.LibAPI.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.LEAVE));
        }
        #endregion

    }
}
