/*
 * Answers a status probe: the request carries no payload, Exec runs the session API's trial check
 * and Send writes result code 0 once that check returns. Entry and exit are logged at Info level,
 * not Debug.
 */
using Caltetix.Dpm.Model;

namespace Caltetix.Dpm.LibAPI
{
    public class LACCheckNetStatus : LibAPICmd
    {
        private int _webResult;

        #region Recv

        /// <summary>
        /// Reads nothing, so no bytes after the command are taken from the tunnel.
        /// </summary>
        public override void Recv(LibAPIConnTunnel ConnTunnel)
        {
        }

        #endregion

        #region Execute

        public override void Exec()
        {
            // log
            DpmLog.LibAPI.Info(ResourceMessages.GetMessageFromResource(ResourceMessages.ENTER));

            // The returned trial value is discarded; only whether the call completes matters.
            DpmAPIManager.GetAPI(SessionID).CheckTrial();
            this._webResult = (int)LibAPIRetCode.LAE_Success;

            // log
            DpmLog.LibAPI.Info(ResourceMessages.GetMessageFromResource(ResourceMessages.LEAVE));
        }

        #endregion

        #region Send

        public override void Send(LibAPIConnTunnel ConnTunnel)
        {
            // log
            DpmLog.LibAPI.Info(ResourceMessages.GetMessageFromResource(ResourceMessages.ENTER));

            lock (ConnTunnel)
            {
                ConnTunnel.WriteInt(this._webResult);
            }

            // log
            DpmLog.LibAPI.Info(ResourceMessages.GetMessageFromResource(ResourceMessages.LEAVE));
        }

        #endregion
    }
}
