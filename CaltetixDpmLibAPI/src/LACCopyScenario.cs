/*
 * Copies an existing scenario under a new name: Recv reads the source name, the new name and a
 * group path, then loads the source scenario's info and rewrites it, and Exec adds the result as a
 * scenario through the session's API. The lookup happens in Recv, so SessionID must be set before
 * Recv runs, and a failed lookup surfaces while the request is being read rather than in Exec.
 */
using Caltetix.Dpm.Model;

namespace Caltetix.Dpm.LibAPI
{
    public class LACCopyScenario : LibAPICmd
    {
        /// <summary>
        /// The _web result.
        /// </summary>
        private int _webResult;
        /// <summary>
        /// Built in Recv from the source scenario and used by Exec; it is the only state passed
        /// between them.
        /// </summary>
        private IScenarioInfo _scenarioInfo;
        #region Recv

        public override void Recv(LibAPIConnTunnel ConnTunnel)
        {
            // log
            DpmLog.LibAPI.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.ENTER));

            string SrcScenarioName = string.Empty;
            string ScenarioName = string.Empty;
            string GroupPath = string.Empty;
            // The three strings carry no field names, so they must be read in this order; each one
            // is logged right after it is read.
            lock (ConnTunnel)
            {
                SrcScenarioName = ConnTunnel.ReadUTF8();
                DpmLog.LibAPI.InfoFormat(ResourceMessages.GetMessageFromResource(ResourceMessages.SRCSCENARIONAME),SrcScenarioName);
                ScenarioName = ConnTunnel.ReadUTF8();
                DpmLog.LibAPI.InfoFormat(ResourceMessages.GetMessageFromResource(ResourceMessages.SCENARIONAME),ScenarioName);
                GroupPath = ConnTunnel.ReadUTF8();
                DpmLog.LibAPI.InfoFormat(ResourceMessages.GetMessageFromResource(ResourceMessages.GROUPPATH),GroupPath);
            }

            this._scenarioInfo =
                DpmAPIManager.GetAPI(SessionID).Resource.GetScenarioInfo(
                    SrcScenarioName);
            // The group id is reset to "0" and the name and path are replaced, so the object given
            // to AddScenario describes the copy, not the source.
            this._scenarioInfo.ScenarioGroupId = "0";
            this._scenarioInfo.ScenarioName = ScenarioName;
            this._scenarioInfo.GroupPath = GroupPath;

            // log
            DpmLog.LibAPI.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.LEAVE));
        }

        #endregion

        #region Execute

        public override void Exec()
        {
            // log
            DpmLog.LibAPI.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.ENTER));

            DpmAPIManager.GetAPI(SessionID).Resource.AddScenario(this._scenarioInfo);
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
