/*
 * Fetches hardware details for one computer. Recv reads the computer's UUID and MAC as two
 * strings, Exec passes them to the remote API and keeps the returned HWInfoList, and Send writes
 * that list as nested counted lists. The reply is the result code and the number of sections. Each
 * section then sends its name, its key/value count and that many key and value string pairs.
 */
using System;
using System.Diagnostics;
using System.Net.Sockets;

using Caltetix.Dpm.Model;

namespace Caltetix.Dpm.LibAPI
{
    public class LACGetHWInfo : LibAPICmd
    {
        private string uuid;
        private string mac;
        private HWInfoList hwinfo;
        private int _webResult;

        public override void Recv(LibAPIConnTunnel ConnTunnel)
        {
            DpmLog.LibAPI.Debug( ResourceMessages.GetMessageFromResource( ResourceMessages.ENTER ) );

            lock (ConnTunnel)
            {
                //コンピュータのUUID
                uuid = ConnTunnel.ReadUTF8();
                //物理MACアドレス
                mac = ConnTunnel.ReadUTF8();
            }

            DpmLog.LibAPI.Debug( ResourceMessages.GetMessageFromResource( ResourceMessages.LEAVE ) );
        }

        public override void Exec()
        {
            DpmLog.LibAPI.Debug( ResourceMessages.GetMessageFromResource( ResourceMessages.ENTER ) );

            hwinfo = DpmAPIManager.GetAPI(SessionID).Remote.GetHWInfo(uuid, mac);
            _webResult = (int)LibAPIRetCode.LAE_Success;

            DpmLog.LibAPI.Debug( ResourceMessages.GetMessageFromResource( ResourceMessages.LEAVE ) );
        }

        public override void Send(LibAPIConnTunnel ConnTunnel)
        {
            DpmLog.LibAPI.Debug( ResourceMessages.GetMessageFromResource( ResourceMessages.ENTER ) );

            lock (ConnTunnel)
            {
                ConnTunnel.WriteInt(_webResult);
                ConnTunnel.WriteInt(hwinfo.SectionList.Count);
                for (int i = 0; i < hwinfo.SectionList.Count; i++)
                {
                    ConnTunnel.WriteUTF8(hwinfo.SectionList[i].SectionName);
                    // Each count precedes its items so the reader can size each loop. For example,
                    // two sections with 3 and 1 pairs write 2, then a name, 3 and six strings,
                    // then a name, 1 and two strings.
                    ConnTunnel.WriteInt(hwinfo.SectionList[i].KeyValueList.Count);
                    for (int j = 0; j < hwinfo.SectionList[i].KeyValueList.Count; j++)
                    {
                        ConnTunnel.WriteUTF8(hwinfo.SectionList[i].KeyValueList[j].Key);
                        ConnTunnel.WriteUTF8(hwinfo.SectionList[i].KeyValueList[j].Strvalue);
                    }
                }
            }
            DpmLog.LibAPI.Debug( ResourceMessages.GetMessageFromResource( ResourceMessages.LEAVE ) );
        }
    }
}
