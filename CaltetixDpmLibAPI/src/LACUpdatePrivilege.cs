/*
 * Takes or releases the update privilege for the session. Recv reads one boolean: true asks for
 * the privilege and false releases it. When the privilege is asked for and granted, Exec also
 * reads the session's GuardParameter and packs seventeen of its settings into one string. Send
 * then answers in one of three shapes depending on the request and the outcome, so the client must
 * read a reply that matches what it sent.
 */
using System.Text;
using Caltetix.Dpm.Model;

namespace Caltetix.Dpm.LibAPI
{
    /// <summary>
    /// 更新権限切替時のコンポーネント
    /// </summary>
    public class LACUpdatePrivilege : LibAPICmd
    {
        /// <summary>
        /// This is the request flag read by Recv; Exec and Send both branch on it.
        /// </summary>
        private bool _getUpdatePrivilege;
        private int _webResult;
        private StringBuilder _guardParam;
        /// <summary>
        /// Holds the result of GetUpdatePrivilege. It stays false on the release path, where Send
        /// never looks at it.
        /// </summary>
        private bool _privilege;

        /// <summary>
        /// 通信トンネルから引数を取得する
        /// </summary>
        /// <param name="ConnTunnel"></param>
        public override void Recv(LibAPIConnTunnel ConnTunnel)
        {
            DpmLog.LibAPI.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.ENTER));
            lock (ConnTunnel)
            {
                _getUpdatePrivilege = ConnTunnel.ReadBoolean();
            }
            DpmLog.LibAPI.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.LEAVE));
        }

        /// <summary>
        /// 引数を基に、パラメータチェックを行い、処理を実行する
        /// </summary>
        public override void Exec()
        {
           DpmLog.LibAPI.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.ENTER));
            if (_getUpdatePrivilege)
            {
                _privilege = DpmAPIManager.GetAPI(this.SessionID).GetUpdatePrivilege();
                if (_privilege)
                {
                    GuardParameter param = DpmAPIManager.GetAPI(this.SessionID).DpmSetting.GuardParameter;
                    _guardParam = new StringBuilder();
                    // Each setting is cast to int and appended in this fixed order with no
                    // separator. If every value is a single digit the string is 17 characters; for
                    // example, values 1, 0, 1 for the first three settings give a string starting
                    // "101". The receiver has to know this order to split it.
                    _guardParam.Append((int)param.AddComputer);
                    _guardParam.Append((int)param.DeleteComputer);
                    _guardParam.Append((int)param.AddGroup);
                    _guardParam.Append((int)param.DeleteGroup);
                    _guardParam.Append((int)param.CreateScenario);
                    _guardParam.Append((int)param.UpdateScenario);
                    _guardParam.Append((int)param.DeleteScenario);
                    _guardParam.Append((int)param.AssignmentScenario);
                    _guardParam.Append((int)param.RelaseScenario);
                    _guardParam.Append((int)param.ExecutionScenario);
                    _guardParam.Append((int)param.StopScenario);
                    _guardParam.Append((int)param.ChangeClientPassword);
                    _guardParam.Append((int)param.OnOff);
                    _guardParam.Append((int)param.DIBExec);
                    _guardParam.Append((int)param.DownloadSetting);
                    _guardParam.Append((int)param.AuOptionSetting);
                    _guardParam.Append((int)param.AuTimeSetting);
                }
            }
            else
            {
                // The release path sets success without checking any outcome, and Send then writes
                // only the int.
                DpmAPIManager.GetAPI(this.SessionID).ReleaseUpdatePrivilege();
            }
            _webResult = (int)LibAPIRetCode.LAE_Success;
            DpmLog.LibAPI.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.LEAVE));
        }

        /// <summary>
        /// 返い値を通信チャンネルに設定する
        /// </summary>
        /// <param name="ConnTunnel"></param>
        public override void Send(LibAPIConnTunnel ConnTunnel)
        {
            DpmLog.LibAPI.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.ENTER));
            lock (ConnTunnel)
            {
                // Granted: the result int, then the packed settings string. Denied: the fixed code
                // 113, then an empty string, so the reply still has two fields. Release: the
                // result int alone.
                if (_getUpdatePrivilege)
                {
                    if (_privilege)
                    {
                        ConnTunnel.WriteInt(_webResult);
                        ConnTunnel.WriteUTF8(_guardParam.ToString());
                    }
                    else
                    {
                        ConnTunnel.WriteInt(113);
                        ConnTunnel.WriteUTF8(ResourceMessages.EMPTY);
                    }
                }
                else
                {
                    ConnTunnel.WriteInt(_webResult);
                }
            }
            DpmLog.LibAPI.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.LEAVE));
        }

    }
}
