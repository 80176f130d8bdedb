/*
 * Stops the scenario running on one machine. Recv reads a UUID and a MAC address and wraps them in
 * a one-element identifier list. Exec passes that list to the session's StopScenario, and Send
 * replies with the result code alone.
 */
using System;
using System.Collections.Generic;

namespace Caltetix.Dpm.LibAPI
{
    public class LACInterruptScenario : LibAPICmd
    {
        private int _webResult;
        /// <summary>
        /// Holds exactly one identifier per request, even though StopScenario takes a list.
        /// </summary>
        private IList<Caltetix.Dpm.Model.ComputerIdentifier> _computerIdentifierList;

        public override void Recv(LibAPIConnTunnel ConnTunnel)
        {
   
            DpmLog.LibAPI.Debug(Caltetix.Dpm.Model.ResourceMessages.GetMessageFromResource(Caltetix.Dpm.Model.ResourceMessages.ENTER));

             _computerIdentifierList = new List<Caltetix.Dpm.Model.ComputerIdentifier>();
             // These initial empty values are always overwritten by the reads below.
             String uuid="";
             String mac="";
             Caltetix.Dpm.Model.ComputerIdentifier computerIdentifier;
            
                lock (ConnTunnel)
                {
                    //UUID
                    uuid = ConnTunnel.ReadUTF8();
                    //MACアドレス
                    mac = ConnTunnel.ReadUTF8();
                }
                // Logged after the lock is released, so logging does not hold the tunnel.
                DpmLog.LibAPI.InfoFormat(Caltetix.Dpm.Model.ResourceMessages.GetMessageFromResource(Caltetix.Dpm.Model.ResourceMessages.UUID), uuid);
                DpmLog.LibAPI.InfoFormat(Caltetix.Dpm.Model.ResourceMessages.GetMessageFromResource(Caltetix.Dpm.Model.ResourceMessages.MAC), mac);
                 computerIdentifier = new Caltetix.Dpm.Model.ComputerIdentifier(uuid, mac);
                _computerIdentifierList.Add(computerIdentifier);
            
            DpmLog.LibAPI.Debug(Caltetix.Dpm.Model.ResourceMessages.GetMessageFromResource(Caltetix.Dpm.Model.ResourceMessages.LEAVE));
        }

        public override void Exec()
        {
            DpmLog.LibAPI.Debug(Caltetix.Dpm.Model.ResourceMessages.GetMessageFromResource(Caltetix.Dpm.Model.ResourceMessages.ENTER));
            DpmAPIManager.GetAPI(SessionID).Execute.StopScenario(_computerIdentifierList);
            // Set to 0 only once StopScenario returns; if that call throws, Exec leaves before
            // this line.
            _webResult = (int)LibAPIRetCode.LAE_Success;  
            DpmLog.LibAPI.Debug(Caltetix.Dpm.Model.ResourceMessages.GetMessageFromResource(Caltetix.Dpm.Model.ResourceMessages.LEAVE));
        }

        public override void Send(LibAPIConnTunnel ConnTunnel)
        {
            DpmLog.LibAPI.Debug(Caltetix.Dpm.Model.ResourceMessages.GetMessageFromResource(Caltetix.Dpm.Model.ResourceMessages.ENTER));
    
            lock (ConnTunnel)
            {
                // The reply consists of the result code only.
                ConnTunnel.WriteInt(_webResult);
            }

            DpmLog.LibAPI.Debug(Caltetix.Dpm.Model.ResourceMessages.GetMessageFromResource(Caltetix.Dpm.Model.ResourceMessages.LEAVE));
        }
    }
}
