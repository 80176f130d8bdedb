/*
 * Fetches the network settings of one computer. Unlike most read operations here, a missing reply
 * is an error rather than an empty value. It needs no update lock ID and accepts callers whose
 * permission bits fit within 28.
 */
using Caltetix.Dpm.Model;
using Caltetix.Dpm.Command;

namespace Caltetix.Dpm.Business
{
    /// <summary>
    ///GetNetInfoOfCMPOperationクラス
    /// </summary>
    class GetNetInfoOfCMPOperation : Operation
    {
        private ComputerIdentifier _computer;
        private NetworkInfo _result;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="computer">コンピュータ情報</param>
        public GetNetInfoOfCMPOperation(ComputerIdentifier computer)
        {
            this.ExecutePermissions = Permissions.AllUser;

            _computer = computer;

        }

        /// <summary>
        /// Doメソッド
        /// </summary>
        protected override void Do()
        {
            GetNetInfoOfCMPCommand cmd = new GetNetInfoOfCMPCommand();
            cmd.ManagerInfo = this.ManagerInfo;
            cmd.SendCMPidentifier = _computer;
            this.ProtocolProcessor.SendCommand(cmd);

            // A null reply throws code 7891. Work re-probes the connection and then passes that
            // exception on unchanged.
            if (cmd.RecNetworkInfo != null)
            {
                _result = cmd.RecNetworkInfo;
            }
            else
            {
                DpmLog.Trace.ErrorFormat("Receive RecNetworkInfo is null. : {0}.Do", this.GetType().Name);
                throw new InternalOperationException(DpmWebErrorCode.ERR_GET_OBJECTINFO);
            }
        }

        /// <summary>
        /// Resultプロパティ
        /// </summary>
        public override object Result
        {
            // Null unless Do completed.
            get { return _result; }
        }
    }
}
