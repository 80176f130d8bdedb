/*
 * Starts a scenario on one managed computer. Recv reads the computer's UUID and MAC, a request
 * mode, parameter names, parameter values and a module name, and packs them into a single
 * identifier held in a one-item list. Exec checks every parameter value and only then asks the
 * session's execute API to start the scenario for that list in the given mode. Send answers with
 * one integer. Validation runs before the start call, so one bad value means nothing is started.
 */
using System.Collections.Generic;
using System.Web;

using Caltetix.Dpm.Model;
using WebConsole.Common.Util;

namespace Caltetix.Dpm.LibAPI
{
	/// <summary>
	/// LACExecScenarioクラスは、シナリオ実行LibAPIコマンドデータです。
	/// </summary>
    public class LACExecScenario : LibAPICmd
    {
        private int _webResult;
        /// <summary>
        /// After Recv this holds exactly one identifier. Exec still walks it as a list, and
        /// StartScenario takes the whole list.
        /// </summary>
        private IList<ComputerIdentifier> _computerIdentifierList;
        private RequestMode _mode;

        /// <summary>
        /// シナリオ実行LibAPIコマンド受信処理です。
        /// </summary>
        /// <param name="ConnTunnel">Socket通信データをWriteとReadするためのLibAPI通信用のクラスです。</param>
        public override void Recv(LibAPIConnTunnel ConnTunnel)
        {
            DpmLog.LibAPI.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.ENTER));

            _computerIdentifierList = new List<ComputerIdentifier>();

            string uuidStr = "";
            string macStr = "";
            List<string> execParameter = new List<string>();
            List<string> parameterName = new List<string>();
            string execModuleNameStr = string.Empty;

            // Recv param
            lock (ConnTunnel)
            {
                // Six values arrive in fixed order: UUID, MAC, the mode as an int, a string array
                // of parameter names, a big string array of parameter values, then the module
                // name. Any change here must match the client's write order exactly.
                uuidStr = ConnTunnel.ReadUTF8();
                macStr = ConnTunnel.ReadUTF8();
                _mode = (RequestMode)DataAccessHelper.ReadEnum(typeof(RequestMode), ConnTunnel.ReadInt());
                parameterName.AddRange(ConnTunnel.ReadStringArray());
                execParameter.AddRange(ConnTunnel.ReadBigStringArray());
                execModuleNameStr = ConnTunnel.ReadUTF8();
            }

            ComputerIdentifier computerInd = new ComputerIdentifier(uuidStr, macStr);
            computerInd.Para = execParameter;
            computerInd.ParaName = parameterName;
            computerInd.ImageName = execModuleNameStr;
            _computerIdentifierList.Add(computerInd);

            DpmLog.LibAPI.InfoFormat(ResourceMessages.GetMessageFromResource(ResourceMessages.UUID), uuidStr);
            DpmLog.LibAPI.InfoFormat(ResourceMessages.GetMessageFromResource(ResourceMessages.MAC), macStr);

            DpmLog.LibAPI.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.LEAVE));
        }

        /// <summary>
        /// シナリオ実行LibAPIコマンド実行処理です。
        /// </summary>
        public override void Exec()
        {
            DpmLog.LibAPI.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.ENTER));

            for (int i = 0; i < _computerIdentifierList.Count; i++)
            {
                for (int j = 0; j < _computerIdentifierList[i].Para.Count; j++)
                {
                    // Each value goes through the one-argument CheckParaLength, and the first
                    // value that fails stops both loops with 7931. For example, with three values
                    // where the second fails, the third is never checked and StartScenario is not
                    // called.
                    if (!CommonUtility.CheckParaLength(_computerIdentifierList[i].Para[j]))
                    {
                        throw new OperationException(DpmWebErrorCode.ERR_PARAMETMER_ERROR, ErrorMessage.GetErrorMessage(DpmWebErrorCode.ERR_PARAMETMER_ERROR));
                    }
                }
            }
            DpmAPIManager.GetAPI(SessionID).Execute.StartScenario(_computerIdentifierList, _mode);

            // 応答メッセージは現状使用せず
            _webResult = (int)LibAPIRetCode.LAE_Success;
            DpmLog.LibAPI.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.LEAVE));
        }
	
        /// <summary>
        /// シナリオ実行LibAPIコマンド送信処理です。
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
