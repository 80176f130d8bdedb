/*
 * Returns the session's forward polling log. Exec stores the list from the polling API and Send
 * writes the result code followed by the list. A null list is logged and raised as an
 * InternalOperationException, so the 0 result is set only for a non-null list.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Net.Sockets;

using Caltetix.Dpm.Model;

namespace Caltetix.Dpm.LibAPI
{
    public class LACGetPollingInfo : LibAPICmd
    {
        private IList<string> _pollingLog;
        private int _webResult;

        /// <summary>
        /// No request parameters are read.
        /// </summary>
        public override void Recv(LibAPIConnTunnel ConnTunnel)
        {

        }

        public override void Exec()
        {
            DpmLog.LibAPI.Debug( ResourceMessages.GetMessageFromResource( ResourceMessages.ENTER ) );

            _pollingLog = DpmAPIManager.GetAPI(SessionID).Polling.GetForwardPolling();
            if (null != _pollingLog)
            {
                _webResult = (int)LibAPIRetCode.LAE_Success;
            }
            else
            {
                InternalOperationException e = new InternalOperationException(DpmWebErrorCode.ERR_COMMON);
                DpmLog.LibAPI.Error(Convert.ToString( e.Error.ErrorCode ) + ResourceMessages.SPLITCOLON + e.Error.Message);
                throw e;
            }

            DpmLog.LibAPI.Debug( ResourceMessages.GetMessageFromResource( ResourceMessages.LEAVE ) );
        }

        public override void Send(LibAPIConnTunnel ConnTunnel)
        {
            DpmLog.LibAPI.Debug( ResourceMessages.GetMessageFromResource( ResourceMessages.ENTER ) );

            lock (ConnTunnel)
            {
                ConnTunnel.WriteInt(_webResult);
                // The whole list goes out in a single WriteList call, after the result code.
                ConnTunnel.WriteList(_pollingLog);
            }
            DpmLog.LibAPI.Debug( ResourceMessages.GetMessageFromResource( ResourceMessages.LEAVE ) );
        }
    }
}
