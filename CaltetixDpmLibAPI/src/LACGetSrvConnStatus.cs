/*
 * Reports whether the session has recorded a socket error. Nothing is read from the request. Exec
 * takes the session's socket error info, and Send writes a result code of 0 followed by two flags
 * from it.
 */
namespace Caltetix.Dpm.LibAPI
{
    public class LACGetSrvConnStatus : LibAPICmd
    {
        int _webResult;
        Caltetix.Dpm.Model.SocketErrorOccursInfo _socketInfo;
        
        public override void Recv(LibAPIConnTunnel ConnTunnel)
        {
  
        }

        public override void Exec()
        {
            DpmLog.LibAPI.Debug(Caltetix.Dpm.Model.ResourceMessages.GetMessageFromResource(Caltetix.Dpm.Model.ResourceMessages.ENTER));

            // Fetched per session; Send reads both flags from this object, so it relies on Exec
            // having run first.
            _socketInfo = DpmAPIManager.GetAPI(SessionID).GetOccuredSocketError();
            
            _webResult = (int)LibAPIRetCode.LAE_Success;
              

            DpmLog.LibAPI.Debug(Caltetix.Dpm.Model.ResourceMessages.GetMessageFromResource(Caltetix.Dpm.Model.ResourceMessages.LEAVE));
        }

        public override void Send(LibAPIConnTunnel ConnTunnel)
        {
            DpmLog.LibAPI.Debug(Caltetix.Dpm.Model.ResourceMessages.GetMessageFromResource(Caltetix.Dpm.Model.ResourceMessages.ENTER));
            
            lock (ConnTunnel)
            {
                 // The reply order is the result code, then UpdateMode, then OccuredSockError.
                 ConnTunnel.WriteInt(_webResult);
                 ConnTunnel.WriteBoolean(_socketInfo.UpdateMode); //Socket通信異常のため、個別操作モードで画面表示
                 ConnTunnel.WriteBoolean(_socketInfo.OccuredSockError);
            }
            DpmLog.LibAPI.Debug(Caltetix.Dpm.Model.ResourceMessages.GetMessageFromResource(Caltetix.Dpm.Model.ResourceMessages.LEAVE));
        }

    }
}
