/*
 * Reports scenario progress for a batch of computers. Recv reads a counted list of UUID, MAC and
 * callback id triples plus a polling flag. Exec asks the resource API for their execution status,
 * passing the flag as 1 or 0, and Send writes the status list back. A null status list is logged
 * and thrown as an InternalOperationException; otherwise the result code is 0. Each reply entry
 * always carries identity and error fields, and the progress fields follow only for entries whose
 * error code is 0.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Net.Sockets;

using Caltetix.Dpm.Model;


namespace Caltetix.Dpm.LibAPI
{
    public class LACGetScenarioStatus : LibAPICmd
    {
        /// <summary>
        /// Built fresh by each Recv, in the order the triples arrive.
        /// </summary>
        private IList<ComputerIdentifier> computerIds;
        private bool isPolling;
        private IList<IScenarioExecutionStatusInfo> scenarioStatusInfoList;
        private int _webResult;

        public override void Recv(LibAPIConnTunnel ConnTunnel)
        {
            DpmLog.LibAPI.Debug( ResourceMessages.GetMessageFromResource( ResourceMessages.ENTER ) );

            lock (ConnTunnel)
            {
                // A count of zero or less skips the loop and leaves an empty list; the polling
                // flag is still read afterwards.
                int cnt = ConnTunnel.ReadInt();
                computerIds = new List<ComputerIdentifier>();
                for (int i = 0; i < cnt; i++)
                {
                    string uuid = ConnTunnel.ReadUTF8();
                    string mac = ConnTunnel.ReadUTF8();
                    ComputerIdentifier computerId = new ComputerIdentifier( uuid, mac );
                    // The callback id follows the two strings of each entry and is stored on the
                    // identifier rather than passed separately.
                    computerId.CallBackID = ConnTunnel.ReadInt();
                    computerIds.Add( computerId );
                }
                isPolling = ConnTunnel.ReadBoolean();
            }
            DpmLog.LibAPI.Debug( ResourceMessages.GetMessageFromResource( ResourceMessages.LEAVE ) );
        }

        public override void Exec()
        {
            DpmLog.LibAPI.Debug( ResourceMessages.GetMessageFromResource( ResourceMessages.ENTER ) );

            // true becomes 1 and false becomes 0 for the API's int parameter.
            scenarioStatusInfoList = DpmAPIManager.GetAPI(SessionID).Resource.GetScenarioStatus(computerIds, isPolling ? 1: 0);
            if (null != scenarioStatusInfoList)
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
                // The count is read once and used both as the written length and as the loop
                // bound.
                int count = scenarioStatusInfoList.Count;
                ConnTunnel.WriteInt(count);
                for (int i = 0; i < count; i++)
                {
                    IScenarioExecutionStatusInfo statusInfo = scenarioStatusInfoList[i];
                    ConnTunnel.WriteUTF8(statusInfo.UUID);
                    ConnTunnel.WriteUTF8( statusInfo.MacAddress );
                    int errCode = statusInfo.ErrorCode;
                    ConnTunnel.WriteInt(errCode);
                    ConnTunnel.WriteUTF8(statusInfo.ErrorMessage);

                    // The reader must branch on the error code just sent. A code of 0 adds 13
                    // fields (name, old and new status, four phase and step counters, package
                    // message, file status, result and message, image name, execute result),
                    // making such an entry 17 fields long, against 4 fields for a nonzero code.
                    if (errCode == 0)
                    {
                        ConnTunnel.WriteUTF8(statusInfo.ScenarioName);
                        // Both statuses are cast to int, so their numeric values go on the wire.
                        ConnTunnel.WriteInt((int)(statusInfo.OldStatus));
                        ConnTunnel.WriteInt((int)(statusInfo.Status));
                        ConnTunnel.WriteInt(statusInfo.ScenarioPhaseCur);
                        ConnTunnel.WriteInt(statusInfo.ScenarioPhaseAll);
                        ConnTunnel.WriteInt(statusInfo.ScenarioCur);
                        ConnTunnel.WriteInt(statusInfo.ScenarioAll);
                        // 非Unicode文字に対応するため、送信時は、長文UTF8代替文字列に変換して送信する。
                        ConnTunnel.WriteLargeUTF8(statusInfo.PackageMessage);
                        ConnTunnel.WriteInt(statusInfo.FileStatus);
                        ConnTunnel.WriteInt(statusInfo.FileResult);
                        ConnTunnel.WriteUTF8(statusInfo.FileResultMessage);
                        ConnTunnel.WriteUTF8(statusInfo.ImageName);
                        // 非Unicode文字に対応するため、送信時は、長文UTF8代替文字列に変換して送信する。
                        ConnTunnel.WriteLargeUTF8(statusInfo.FileExecuteResult);
                    }
                }
            }
            DpmLog.LibAPI.Debug( ResourceMessages.GetMessageFromResource( ResourceMessages.LEAVE ) );
        }
    }
}
