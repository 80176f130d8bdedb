/*
 * Reports the active management server's name and address, the product version, this machine's
 * UUID and a trial status. Exec takes the session's active server and queries the trial check only
 * if one exists. With no active server it raises an internal operation error. Send writes fixed
 * header values, the server and product strings, and then a type code whose companion field
 * depends on the trial result.
 */
using System;
using Caltetix.Dpm.Model;

namespace Caltetix.Dpm.LibAPI
{
    public class LACGetWebSvInfo : LibAPICmd
    {
        IDpmManagerInfo _dpmMngInfo;
        /// <summary>
        /// Result of CheckTrial; -2 selects type 110, and any other value selects type 3.
        /// </summary>
        int _trailDay;
        int _resultType;

        int _webResult;

        public override void Recv(LibAPIConnTunnel ConnTunnel)
        {
  
        }

        public override void Exec()
        {
            DpmLog.LibAPI.Debug(Caltetix.Dpm.Model.ResourceMessages.GetMessageFromResource(Caltetix.Dpm.Model.ResourceMessages.ENTER));

            _dpmMngInfo = DpmAPIManager.GetAPI(SessionID).ActiveDpmServer;
            
            if (_dpmMngInfo != null)
            {
                // CheckTrial is called only after an active server was found, so a missing server
                // never reaches it.
                _trailDay = DpmAPIManager.GetAPI(SessionID).CheckTrial();
                //失効の場合
                if (_trailDay == -2)
                {
                    _resultType = 110;
                }
                else
                {
                    _resultType = 3;
                }
                _webResult = 0;
            }
            else
            {
                InternalOperationException opex = new InternalOperationException(7890);
                DpmLog.LibAPI.Error(Convert.ToString(opex.Error.ErrorCode) + Caltetix.Dpm.Model.ResourceMessages.SPLITCOLON + opex.Error.Message);
                throw opex;
            }

            DpmLog.LibAPI.Debug(Caltetix.Dpm.Model.ResourceMessages.GetMessageFromResource(Caltetix.Dpm.Model.ResourceMessages.LEAVE));
        }

        public override void Send(LibAPIConnTunnel ConnTunnel)
        {
            DpmLog.LibAPI.Debug(Caltetix.Dpm.Model.ResourceMessages.GetMessageFromResource(Caltetix.Dpm.Model.ResourceMessages.ENTER));
            
            lock (ConnTunnel)
            {
                ConnTunnel.WriteInt(_webResult);
                // The 0 and the count of 1 are constants, and exactly one server entry follows.
                ConnTunnel.WriteInt(0); 
                ConnTunnel.WriteInt(1); //応答数
             
                ConnTunnel.WriteUTF8(_dpmMngInfo.Name);
                ConnTunnel.WriteUTF8(_dpmMngInfo.IP);
                ConnTunnel.WriteUTF8(ProductManager.Instance.ManifestInfo.VersionName);
                ConnTunnel.WriteUTF8(ProductManager.Instance.ManifestInfo.Version);
                ConnTunnel.WriteUTF8(DpmSystemInfo.GetMachineUUID());
	
                // The field after the type code changes kind with the trial result. It is a string
                // (ResourceMessages.EMPTY) when CheckTrial gave -2, and otherwise the int from
                // CheckTrial. For a result of 30, the reply ends with 3 then 30.
                if (_trailDay == -2)
                {
                    ConnTunnel.WriteInt(_resultType);
                    ConnTunnel.WriteUTF8(Caltetix.Dpm.Model.ResourceMessages.EMPTY);
                }
                else
                {
                    ConnTunnel.WriteInt(_resultType);
                    ConnTunnel.WriteInt(_trailDay);
                }
            }

            DpmLog.LibAPI.Debug(Caltetix.Dpm.Model.ResourceMessages.GetMessageFromResource(Caltetix.Dpm.Model.ResourceMessages.LEAVE));
        }
    }
}
