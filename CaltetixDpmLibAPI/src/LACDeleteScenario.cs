/*
 * Deletes a scenario by name. Recv reads a scenario name and a group from the tunnel and rejects
 * an invalid name before any deletion is attempted. Exec asks the session's resource API to delete
 * the named scenario, and Send replies with one integer. The name is checked and logged in Recv,
 * so Exec works only with a name that passed both checks.
 */
using Caltetix.Dpm.Model;
using WebConsole.Common.Util;

namespace Caltetix.Dpm.LibAPI
{
	/// <summary>
	/// LACDeleteScenarioクラスは、コンピューターシナリオ削除LibAPIコマンドデータです。
	/// </summary>
    public class LACDeleteScenario : LibAPICmd
    {
        private int _webResult;
        private string _snrName;
        private string _snrGroup;

        /// <summary>
        /// コンピューターシナリオ削除LibAPIコマンド受信処理です。
        /// </summary>
        /// <param name="ConnTunnel">Socket通信データをWriteとReadするためのLibAPI通信用のクラスです。</param>
        public override void Recv(LibAPIConnTunnel ConnTunnel)
        {
            DpmLog.LibAPI.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.ENTER));

            string messageStr;
            string messageFormatStr;

            // Recv param
            lock (ConnTunnel)
            {
                // The name comes before the group, in the order the client writes them. Both reads
                // stay inside the lock so that the pair is read together.
                _snrName = ConnTunnel.ReadUTF8();
                _snrGroup = ConnTunnel.ReadUTF8();
            }

            // The two checks run in order: CheckHWScenarioName fails with 7932, then
            // CheckScenarioName fails with 7930, whose message is formatted with the name. A name
            // that fails both checks reports only 7932.
            if (!CommonUtility.CheckHWScenarioName(_snrName))
            {
                messageStr = ErrorMessage.GetErrorMessage(DpmWebErrorCode.ERR_SCENARIO_DEL_HW_ERROR);
                throw new OperationException(DpmWebErrorCode.ERR_SCENARIO_DEL_HW_ERROR, messageStr);
            }

            if (!CommonUtility.CheckScenarioName(_snrName))
            {
                messageFormatStr = ErrorMessage.GetErrorMessage(DpmWebErrorCode.ERR_SCENARIO_DEL_ERROR);
                throw new OperationException(DpmWebErrorCode.ERR_SCENARIO_DEL_ERROR, string.Format(messageFormatStr, _snrName));
            }

            DpmLog.LibAPI.InfoFormat(ResourceMessages.GetMessageFromResource(ResourceMessages.SCENARIONAME), _snrName);
            DpmLog.LibAPI.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.LEAVE));
        }

        /// <summary>
        /// コンピューターシナリオ削除LibAPIコマンド実行処理です。
        /// </summary>
        public override void Exec()
        {
            DpmLog.LibAPI.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.ENTER));

            // The first argument is the literal "0" for every request, so only the scenario name
            // varies between calls.
            DpmAPIManager.GetAPI(SessionID).Resource.DeleteScenario("0", _snrName);

            // 応答メッセージは現状使用せず
            _webResult = (int)LibAPIRetCode.LAE_Success;

            DpmLog.LibAPI.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.LEAVE));
        }
	
        /// <summary>
        /// コンピューターシナリオ削除LibAPIコマンド送信処理です。
        /// </summary>
        /// <param name="ConnTunnel">Socket通信データをWriteとReadするためのLibAPI通信用のクラスです。</param>
        public override void Send(LibAPIConnTunnel ConnTunnel)
        {
            DpmLog.LibAPI.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.ENTER));

            // Send response
            lock (ConnTunnel)
            {
                ConnTunnel.WriteInt(_webResult);
            }

            DpmLog.LibAPI.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.LEAVE));
        }
    }
}
