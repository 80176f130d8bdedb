/*
 * Updates a hypervisor install parameter file. Recv reads eleven strings in a fixed order into a
 * new ParafileInfo. Exec hands that object to the session's ChangeParafileInfo, and Send writes
 * the result code alone.
 */
using System;
using Caltetix.Dpm.Model;

namespace Caltetix.Dpm.LibAPI
{
    public class LACModifyESXParameterFile : LibAPICmd
    {
        private ParafileInfo _parafileInfo;

        private int _webResult;

        public override void Recv(LibAPIConnTunnel ConnTunnel)
        {
   
            DpmLog.LibAPI.Debug(Caltetix.Dpm.Model.ResourceMessages.GetMessageFromResource(Caltetix.Dpm.Model.ResourceMessages.ENTER));

            // A fresh object is created per request, so no field carries over from an earlier
            // command.
            _parafileInfo = new ParafileInfo();
            
                lock (ConnTunnel)
                {
                    //シナリオ名
                   _parafileInfo.ScenarioName = ConnTunnel.ReadUTF8();
                    //ホスト名
                   _parafileInfo.HostName = ConnTunnel.ReadUTF8();
                    //タイムゾーン
                   _parafileInfo.TimeZone = ConnTunnel.ReadUTF8();
                    //ESXi root パスワード
                   _parafileInfo.RootPassword = ConnTunnel.ReadUTF8();
    
                   // The network and boot fields follow the password directly, and the sender must
                   // write them in this order: IP, DNS server, netmask, gateway, NFS IP, boot
                   // directory, MAC.
                   _parafileInfo.IP = ConnTunnel.ReadUTF8();
                   _parafileInfo.DNSServer = ConnTunnel.ReadUTF8();
                   _parafileInfo.NetMask = ConnTunnel.ReadUTF8();
                   _parafileInfo.GateWay = ConnTunnel.ReadUTF8();
                   _parafileInfo.NFSIP = ConnTunnel.ReadUTF8();
                   _parafileInfo.BootDir = ConnTunnel.ReadUTF8();
                   _parafileInfo.MAC = ConnTunnel.ReadUTF8();
               }      
            // Only the scenario name and host name are logged; the other fields read above are
            // not.
            DpmLog.LibAPI.InfoFormat(Caltetix.Dpm.Model.ResourceMessages.GetMessageFromResource(Caltetix.Dpm.Model.ResourceMessages.SCENARIONAME), _parafileInfo.ScenarioName);
            DpmLog.LibAPI.InfoFormat(Caltetix.Dpm.Model.ResourceMessages.GetMessageFromResource(Caltetix.Dpm.Model.ResourceMessages.HOSTNAME), _parafileInfo.HostName);
            DpmLog.LibAPI.Debug(Caltetix.Dpm.Model.ResourceMessages.GetMessageFromResource(Caltetix.Dpm.Model.ResourceMessages.LEAVE));
        }

        public override void Exec()
        {
            DpmLog.LibAPI.Debug(Caltetix.Dpm.Model.ResourceMessages.GetMessageFromResource(Caltetix.Dpm.Model.ResourceMessages.ENTER));
            DpmAPIManager.GetAPI(SessionID).Execute.ChangeParafileInfo(_parafileInfo);
            // Set to 0 only once ChangeParafileInfo returns; an exception from it leaves Exec
            // before this line.
            _webResult = (int)LibAPIRetCode.LAE_Success;
  
            DpmLog.LibAPI.Debug(Caltetix.Dpm.Model.ResourceMessages.GetMessageFromResource(Caltetix.Dpm.Model.ResourceMessages.LEAVE));
        }

        public override void Send(LibAPIConnTunnel ConnTunnel)
        {
            DpmLog.LibAPI.Debug(Caltetix.Dpm.Model.ResourceMessages.GetMessageFromResource(Caltetix.Dpm.Model.ResourceMessages.ENTER));
    
            lock (ConnTunnel)
            {
                ConnTunnel.WriteInt(_webResult);
            }

            DpmLog.LibAPI.Debug(Caltetix.Dpm.Model.ResourceMessages.GetMessageFromResource(Caltetix.Dpm.Model.ResourceMessages.LEAVE));
        }
    }
}
