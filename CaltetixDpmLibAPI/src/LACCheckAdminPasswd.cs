/*
 * Checks an administrator password for a session: Recv reads one UTF-8 string, Exec passes it to
 * the session's API, and Send writes result code 0.
 */
using Caltetix.Dpm.Model;

namespace Caltetix.Dpm.LibAPI
{
    public class LACCheckAdminPasswd :LibAPICmd
    {
        /// <summary>
        /// Holds the password as read from the connection until Exec runs; nothing in this class
        /// writes it to the log.
        /// </summary>
        private string _passWord;
        /// <summary>
        /// The _web result.
        /// </summary>
        private int _webResult;

        #region Recv

        public override void Recv(LibAPIConnTunnel ConnTunnel)
        {
            // log
            DpmLog.LibAPI.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.ENTER));

            lock (ConnTunnel)
            {
                this._passWord = ConnTunnel.ReadUTF8();
            }
            // log
            DpmLog.LibAPI.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.LEAVE));
        }

        #endregion
        #region Execute

        public override void Exec()
        {
            // log
            DpmLog.LibAPI.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.ENTER));

			// No return value is inspected here; the success code is set only if
			// CheckAdminPassword returns without throwing, because a thrown exception leaves Exec
			// before the next line.
			DpmAPIManager.GetAPI(SessionID).CheckAdminPassword(this._passWord);
            this._webResult = (int)LibAPIRetCode.LAE_Success;

            // log
            DpmLog.LibAPI.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.LEAVE));
        }

        #endregion
        #region Send

        public override void Send(LibAPIConnTunnel ConnTunnel)
        {
            // log
            DpmLog.LibAPI.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.ENTER));

            lock (ConnTunnel)
            {
                ConnTunnel.WriteInt(this._webResult);
            }

            // log
            DpmLog.LibAPI.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.LEAVE));
        }

        #endregion
    }
}
