/*
 * Reads one page of file log entries. The constructor takes an action type, a sort key, the number
 * of items requested and the begin number. Do sends these in a GetFileLogCommand and keeps the
 * FileLogListInfo it returns. When the reply is null, an empty FileLogListInfo is substituted and
 * a warning is logged.
 */
using Caltetix.Dpm.Command;
using Caltetix.Dpm.Model;

namespace Caltetix.Dpm.Business
{
    /// <summary>
    /// operation of file log.
    /// </summary>
    internal class GetFileLogOperation : Operation
    {
        #region Constructors

        /// <summary>
        /// Constructor of GetFileLogOperation.
        /// </summary>
        /// <param name="actionType">acitonType.</param>
        ///  <param name="sortKey">sortKey.</param>
        /// <param name="iRequestItems">iRequestItems.</param>
        /// <param name="iBeginNum">iBeginNum.</param>
        public GetFileLogOperation(int actionType, int sortKey ,int iRequestItems, int iBeginNum)
        {
            this.ExecutePermissions = (int)Operator.ReadDirectGroup | (int)Operator.ReadGroup;
            // The parameter order is action type, sort key, request count, then begin number. The
            // count comes before the start, which is the reverse of
            // GetDirectScenarioOfScenarioGroupOperation.
            _actionType = actionType;
            _sortKey  = sortKey;
            _iRequestItems = iRequestItems;
            _iBeginNum = iBeginNum;
        }

        #endregion

        #region Public methods

        protected override void Do()
        {
            // Sends command.
            GetFileLogCommand command = new GetFileLogCommand();
            command.ManagerInfo = this.ManagerInfo;
            command.ActionType = _actionType;
            command.SortKey = _sortKey;
            // All four ints pass through without range checks.
            command.RequestItems = this._iRequestItems;
            command.BeginNum = this._iBeginNum;
            ProtocolProcessor.SendCommand(command);

            // Parse command result.
            if (command.RecLogInfo != null)
            {
                this._result = command.RecLogInfo;
            }
            else
            {
                // Substituting an empty object means Result is non-null after Do.
                this._result = new FileLogListInfo();
                // Log trace.
                DpmLog.Trace.WarnFormat("Received RecLogInfo is null. : {0}.Do", this.GetType().Name);
            }
        }

        public override object Result
        {
            get
            {
                // Returns null before Do has run.
                return this._result;
            }
        }
        #endregion

        #region Private fields
        private int _actionType;
        private int _sortKey;
        private int _iRequestItems;
        private int _iBeginNum;
        /// <summary>
        /// Operation execute result.
        /// </summary>
        private FileLogListInfo _result = null;
        #endregion
    }
}
