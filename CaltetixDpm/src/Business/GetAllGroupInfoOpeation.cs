/*
 * Fetches the computer and scenario group lists in one command and wraps them in a
 * ResourceTreeSummaryInfo. It then adds the new-computer count from a child
 * GetNewCMPCountOperation. It needs no update lock ID and accepts callers whose permission bits
 * fit within 28.
 */
using Caltetix.Dpm.Command;
using Caltetix.Dpm.Model;

namespace Caltetix.Dpm.Business
{
    /// <summary>
    ///GetAllGroupInfoOpeationクラス
    /// </summary>
    internal class GetAllGroupInfoOpeation : Operation
    {
        private ResourceTreeSummaryInfo _summary;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public GetAllGroupInfoOpeation()
        {
            this.ExecutePermissions = Permissions.AllUser;
        }

        /// <summary>
        /// Doメソッド
        /// </summary>
        protected override void Do()
        {
            GetAllGroupInfoCommand cmd = new GetAllGroupInfoCommand();
            cmd.ManagerInfo = this.ManagerInfo;
            this.ProtocolProcessor.SendCommand(cmd);

            _summary = new ResourceTreeSummaryInfo(cmd.ComputerGroupList, cmd.ScenarioGroupList);

            // Batch returns a boxed int here, so the cast unboxes it. If the child call fails, the
            // exception propagates and the count is not set.
            _summary.NewComputerCount = (int)this.Batch(new GetNewCMPCountOperation());
        }

        /// <summary>
        /// Resultプロパティ
        /// </summary>
        public override object Result
        {
            get { return _summary; }
        }
    }
}
