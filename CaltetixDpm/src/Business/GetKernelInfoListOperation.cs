/*
 * Fetches the kernel information list from the manager and exposes it as Result. It needs no
 * update lock ID and accepts callers whose permission bits fit within 28.
 */
using System.Collections.Generic;
using Caltetix.Dpm.Command;
using Caltetix.Dpm.Model;

namespace Caltetix.Dpm.Business
{
    /// <summary>
    ///GetKernelInfoListOperationクラス
    /// </summary>
    internal class GetKernelInfoListOperation : Operation
    {
        private IList<IKernelInfo> _result;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public GetKernelInfoListOperation()
        {
            this.ExecutePermissions = Permissions.AllUser;
        }

        /// <summary>
        /// Doメソッド
        /// </summary>
        protected override void Do()
        {
            GetKernelInfoListCommand cmd = new GetKernelInfoListCommand();
            cmd.ManagerInfo = this.ManagerInfo;
            this.ProtocolProcessor.SendCommand(cmd);
            if (cmd.RecKernelInfoList != null)
            {
                // Copied into a new List, so Result is a separate list from the command's.
                _result = new List<IKernelInfo>(cmd.RecKernelInfoList);
            }
            else
            {
                // A missing reply gives an empty list with a warning.
                _result = new List<IKernelInfo>();
                DpmLog.Trace.WarnFormat("Receive KernelInfoList is null. : {0}.Do", this.GetType().Name);
            }

        }
        /// <summary>
        /// Null only before Do runs.
        /// </summary>
        public override object Result
        {
            get { return _result; }
        }
    }
}
