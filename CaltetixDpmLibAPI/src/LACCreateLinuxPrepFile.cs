/*
 * Decodes a Linux preparation request from the connection into a LinuxRepInfo, hands it to the
 * session's execution service, and replies with a single result integer. The calls must run as
 * Recv, then Exec, then Send. Recv fills _linuxRepInfo, which Exec passes on, and Exec sets
 * _webResult, which Send writes back. Recv reads every value in a fixed wire order, including
 * several it throws away, so its reads must match the sender exactly or every later field shifts.
 */
using System;
using System.Collections.Generic;
using Caltetix.Dpm.Model;

namespace Caltetix.Dpm.LibAPI
{
    public class LACCreateLinuxPrepFile : LibAPICmd
    {
        #region private variable

        /// <summary>
        /// Filled by Recv and handed on by Exec; it stays null until Recv has run.
        /// </summary>
        private LinuxRepInfo _linuxRepInfo;
        /// <summary>
        /// Result code that Send writes back; Exec sets it to 0 once SetPrepInfo has returned.
        /// </summary>
        private int _webResult;

        #endregion
        # region instance methods

        public override void Recv(LibAPIConnTunnel ConnTunnel)
        {
            DpmLog.LibAPI.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.ENTER));

            // The whole request is read under a lock on the tunnel so reads from another user of
            // the same tunnel cannot interleave with these and misalign the stream.
            lock (ConnTunnel)
            {
                _linuxRepInfo = new LinuxRepInfo();

                _linuxRepInfo.ScenarioName = ConnTunnel.ReadUTF8();
                DpmLog.LibAPI.InfoFormat(ResourceMessages.GetMessageFromResource(ResourceMessages.SCENARIONAME), _linuxRepInfo.ScenarioName);
                
                _linuxRepInfo.CreateAlways = ConnTunnel.ReadBoolean();
                _linuxRepInfo.SkipMasterFileFlag = ConnTunnel.ReadBoolean();
                
                _linuxRepInfo.ServerName = ConnTunnel.ReadUTF8();

                _linuxRepInfo.UUID = ConnTunnel.ReadUTF8();
                DpmLog.LibAPI.InfoFormat(ResourceMessages.GetMessageFromResource(ResourceMessages.UUID), _linuxRepInfo.UUID);

                _linuxRepInfo.MacAddress = ConnTunnel.ReadUTF8();
                DpmLog.LibAPI.InfoFormat(ResourceMessages.GetMessageFromResource(ResourceMessages.MAC), _linuxRepInfo.MacAddress);

                //xNIC情報リクエストを受け取る
                ConnTunnel.ReadUTF8();
                _linuxRepInfo.RootPasswd = ConnTunnel.ReadUTF8();
                int nicNum = ConnTunnel.ReadInt();
                // A count of 0 gives an empty NIC array. A negative count is logged as error code,
                // separator and message, then rejected with LibApiRead_0002 before the rest of the
                // request is read.
                if (nicNum >= 0)
                {
                    List<LinuxNICInfo> nicInfoList = new List<LinuxNICInfo>();
                    for (int i = 0; i < nicNum; i++)
                    {
                        LinuxNICInfo nicInfo = new LinuxNICInfo();

                        nicInfo.MacAddress = ConnTunnel.ReadUTF8();
                        nicInfo.IPAddress = ConnTunnel.ReadStringArray();
                        nicInfo.IPV6Address = ConnTunnel.ReadStringArray();
                        nicInfo.NetMask = ConnTunnel.ReadStringArray();
                        nicInfo.GateWay = ConnTunnel.ReadStringArray();
                        //Add DNS. Not use for Linux.
                        ConnTunnel.ReadUTF8();
                        //linux Ipv6Info
                        nicInfo.Dhcpv6 = ConnTunnel.ReadInt();
                        // The IPv6 arrays arrive as DNS, then prefix, then gateway. That is a
                        // different order from the Windows request, so each handler must follow
                        // its own sender.
                        nicInfo.Dsnv6 = ConnTunnel.ReadStringArray();
                        nicInfo.Prefixv6 = ConnTunnel.ReadStringArray();
                        nicInfo.GateWayv6 = ConnTunnel.ReadStringArray();

                        nicInfoList.Add(nicInfo);
                    }
                    _linuxRepInfo.LinuxNicInfoList = nicInfoList.ToArray();
                }
                else
                {
                    InternalOperationException ex = new InternalOperationException(OperationExceptionCode.LibApiRead_0002);
                    DpmLog.LibAPI.Error(Convert.ToString(ex.Error.ErrorCode) + ResourceMessages.SPLITCOLON + ex.Error.Message);
                    throw ex;
                }
                //Add Currently, only Lin/Com exist at result file release.
                ConnTunnel.ReadUTF8();
                //Add DNS.
                _linuxRepInfo.PrimaryDNSIP = ConnTunnel.ReadUTF8();
                _linuxRepInfo.SecondaryDNSIP = ConnTunnel.ReadUTF8();
                _linuxRepInfo.TertiaryDNSIP = ConnTunnel.ReadUTF8();
                //Add timezone
                _linuxRepInfo.TimeZone = ConnTunnel.ReadUTF8();
                //Add post install script
                int commandSize = ConnTunnel.ReadInt();
                // A zero or negative count reads no scripts and raises no error. A count of 2
                // reads exactly two more strings and appends them to ScriptList in order.
                for (int i = 0; i < commandSize; i++)
                {
                    _linuxRepInfo.ScriptList.Add(ConnTunnel.ReadUTF8());
                }
            }
            DpmLog.LibAPI.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.LEAVE));
        }

        public override void Exec()
        {
            DpmLog.LibAPI.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.ENTER));

            // If SetPrepInfo throws, the assignment below is skipped and the exception leaves
            // Exec.
            DpmAPIManager.GetAPI(this.SessionID).Execute.SetPrepInfo(_linuxRepInfo);
            _webResult = (int)LibAPIRetCode.LAE_Success;

            DpmLog.LibAPI.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.LEAVE));
        }

        public override void Send(LibAPIConnTunnel ConnTunnel)
        {
            DpmLog.LibAPI.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.ENTER));

            lock (ConnTunnel)
            {
                // The reply is only this one integer, written under the same tunnel lock as the
                // reads.
                ConnTunnel.WriteInt(_webResult);
            }
            DpmLog.LibAPI.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.LEAVE));
        }
        #endregion

    }
}
