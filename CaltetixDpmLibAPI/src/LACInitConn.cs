/*
 * Answers connection setup with a single string that pairs the key "DPMServletVersion" with a
 * version number. Nothing is read from the request. Exec sets the number and Send writes the
 * formatted pair.
 */
using System;
using System.Net.Sockets;
using Caltetix.Dpm.Model;

namespace Caltetix.Dpm.LibAPI
{
    public class LACInitConn : LibAPICmd
    {
        private readonly string VERSION = "DPMServletVersion";

        private int _webservervesion;
        
        public override void Recv(LibAPIConnTunnel ConnTunnel)
        {
  
        }

        public override void Exec()
        {
            DpmLog.LibAPI.Debug(Caltetix.Dpm.Model.ResourceMessages.GetMessageFromResource(Caltetix.Dpm.Model.ResourceMessages.ENTER));
            // The value is fixed here, so every reply carries the same number.
            _webservervesion = 1538; 
            DpmLog.LibAPI.Debug(Caltetix.Dpm.Model.ResourceMessages.GetMessageFromResource(Caltetix.Dpm.Model.ResourceMessages.LEAVE));
        }

        public override void Send(LibAPIConnTunnel ConnTunnel)
        {
            DpmLog.LibAPI.Debug(Caltetix.Dpm.Model.ResourceMessages.GetMessageFromResource(Caltetix.Dpm.Model.ResourceMessages.ENTER));

            lock (ConnTunnel)
            {
                ConnTunnel.WriteUTF8(KeyAndValue(VERSION,_webservervesion));
            }
            DpmLog.LibAPI.Debug(Caltetix.Dpm.Model.ResourceMessages.GetMessageFromResource(Caltetix.Dpm.Model.ResourceMessages.LEAVE));
            
        }
        /// <summary>
        /// Formats the key and value through the NAME_VALUE resource string, so the layout of the
        /// result depends entirely on that resource.
        /// </summary>
        private String KeyAndValue(String key,Object value)
        {
            return String.Format(Caltetix.Dpm.Model.ResourceMessages.GetMessageFromResource(Caltetix.Dpm.Model.ResourceMessages.NAME_VALUE), key, value);
        }
    }
}
