/*
 * Requests the server's computer summary counts and takes no input beyond the inherited
 * ManagerInfo. Do sends a GetResourceSummaryCommand and keeps RecSummaryCount. When the reply is
 * null it substitutes a new SummaryCount, so Result is non-null once Do has run.
 */
using Caltetix.Dpm.Model;
using Caltetix.Dpm.Command;

namespace Caltetix.Dpm.Business
{
    /// <summary>
    /// [Business] Operation to get computer summary count info.
    /// </summary>
    internal class GetResourceSummaryOperation : Operation
    {
        #region Constructor

        /// <summary>
        /// Constructor of GetResourceSummaryOperation.
        /// </summary>
        public GetResourceSummaryOperation()
        {
            this.ExecutePermissions = (int)Operator.ReadDirectGroup | (int)Operator.ReadGroup;
        }

        #endregion

        #region Operation Override methods.

        protected override void Do()
        {
            // Sends command.
            GetResourceSummaryCommand command = new GetResourceSummaryCommand();
            command.ManagerInfo = this.ManagerInfo;
            ProtocolProcessor.SendCommand(command);

            // Parse command result.
            if (command.RecSummaryCount != null)
            {
                // A null reply is logged at error level, not at warning level as in most read
                // operations here. An empty SummaryCount is then kept in its place.
                this._summaryCount = command.RecSummaryCount;
            }
            else
            {
                // Log trace.
                DpmLog.Trace.ErrorFormat("Receive RecSummaryCount is null. : {0}.Do", this.GetType().Name);
                this._summaryCount = new SummaryCount();
            }
        }

        public override object Result
        {
            get
            {
                // Returns null if read before Do.
                return this._summaryCount;
            }
        }

        #endregion

        #region Private members.

        private SummaryCount _summaryCount = null;

        #endregion

    }
}
