/*
 * Defines the shape shared by every command handler: Recv reads a request's fields from the
 * tunnel, Exec runs the request against the API that DpmAPIManager.GetAPI returns for SessionID,
 * and Send writes the reply. The handlers rely on these being called in that order on one
 * instance, since Recv's fields are kept in the instance for Exec, and Exec's result code for
 * Send. SendError gives the error form of a reply, an int code followed by a UTF-8 message,
 * whereas the handlers' Send writes only an int.
 */
using Caltetix.Dpm.Model;
using System;

namespace Caltetix.Dpm.LibAPI
{
    public abstract class LibAPICmd
    {
        #region Instance Variables

        /// <summary>
        /// The session id.
        /// </summary>
        private string sessionID;

        /// <summary>
        /// The _server path.
        /// </summary>
        private string serverPath;

        #endregion

        #region Methods受信

        /// <summary>
        /// The recv.
        /// </summary>
        /// <param name="ConnTunnel">
        /// The conn tunnel.
        /// </param>
        public abstract void Recv(LibAPIConnTunnel ConnTunnel);

        #endregion

        #region Methods実行

        /// <summary>
        /// The execute.
        /// </summary>
        public abstract void Exec();

        #endregion

        #region Methods送信

        /// <summary>
        /// The send.
        /// </summary>
        /// <param name="ConnTunnel">
        /// The conn tunnel.
        /// </param>
        public abstract void Send(LibAPIConnTunnel ConnTunnel);

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets SessionID.
        /// </summary>
        public string SessionID
        {
            // Every handler passes this value to DpmAPIManager.GetAPI, so it must be set before
            // Exec, and for LACCopyScenario before Recv.
            get
            {
                return this.sessionID;
            }

            set
            {
                this.sessionID = value;
            }
        }

        /// <summary>
        /// Gets or sets ServerPath.
        /// </summary>
        public string ServerPath
        {
            get
            {
                return this.serverPath;
            }

            set
            {
                this.serverPath = value;
            }
        }
        #endregion


        /// <summary>
        /// Send Err Process
        /// </summary>
        public static void SendError(LibAPIConnTunnel ConnTunnel, Exception ErrException)
        {
            DpmLog.LibAPI.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.ENTER));

            // Only an OperationException with a nonzero ErrorCode is sent as it is; a code of 0,
            // or any other exception type, is replaced by InternalOperationException(7890) before
            // anything is written.
            OperationException ie = ErrException as OperationException;
            if (ie != null)
            {
                if (ie.Error.ErrorCode == 0)
                {
                    // For example, an OperationException with ErrorCode 0 reaches the client as
                    // 7890 with that replacement's message, while its own message goes only to the
                    // log.
                    InternalOperationException iex =
                        new InternalOperationException(DpmWebErrorCode.ERR_COMMON);
                    ConnTunnel.WriteInt(iex.Error.ErrorCode);
                    ConnTunnel.WriteUTF8(iex.Error.Message);

                    DpmLog.LibAPI.Error(ie.Error.Message);

                    DpmLog.LibAPI.Error(
                        Convert.ToString(iex.Error.ErrorCode) + ResourceMessages.SPLITCOLON + iex.Error.Message);
                }
                else
                {
                    ConnTunnel.WriteInt(ie.Error.ErrorCode);
                    ConnTunnel.WriteUTF8(ie.Error.Message);
                    DpmLog.LibAPI.Error(
                        Convert.ToString(ie.Error.ErrorCode) + ResourceMessages.SPLITCOLON + ie.Error.Message);
                }
            }
            else
            {
                InternalOperationException iex =
                    new InternalOperationException(DpmWebErrorCode.ERR_COMMON);
                ConnTunnel.WriteInt(iex.Error.ErrorCode);
                ConnTunnel.WriteUTF8(iex.Error.Message);

                // The original exception's message is logged ahead of the fixed code, so the real
                // cause can still be traced on the server.
                DpmLog.LibAPI.Error(ErrException.Message);
                DpmLog.LibAPI.Error(Convert.ToString(iex.Error.ErrorCode) + ResourceMessages.SPLITCOLON + iex.Error.Message);
            }

            DpmLog.LibAPI.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.LEAVE));
        }
    }
}
