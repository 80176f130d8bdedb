/*
 * Gets the groups directly under one computer group, one level only.
 * GetAllCMPGroupForTreeOperation calls it repeatedly to walk the tree. It needs no update lock ID
 * and accepts callers whose permission bits fit within 28.
 */
using System.Collections.Generic;
using Caltetix.Dpm.Command;
using Caltetix.Dpm.Model;

namespace Caltetix.Dpm.Business
{
    /// <summary>
    ///GetDirectGrpOfCMPGrpOperationクラス
    /// </summary>
    internal class GetDirectGrpOfCMPGrpOperation : Operation
    {
        private IList<IGroupInfo> _result;
		private string _ParentGrpId;
        
		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="ParentGrpId">親グループId</param>
        public GetDirectGrpOfCMPGrpOperation(string ParentGrpId)
        {
            this.ExecutePermissions = Permissions.AllUser;
			this._ParentGrpId = ParentGrpId;
			// Set here as well as in Do, so Result is never null.
			_result = new List<IGroupInfo>();
        }

        /// <summary>
        /// Doメソッド
        /// </summary>
        protected override void Do()
        {
			GetDirectGrpOfCMPGrpCommand cmd = new GetDirectGrpOfCMPGrpCommand();
            cmd.ManagerInfo = this.ManagerInfo;
			// The tree builder sends an empty string here to get the top-level groups.
			cmd.SendGroupId = this._ParentGrpId;
			
			this.ProtocolProcessor.SendCommand(cmd);
			if (cmd.RecDirectGroupList != null)
			{
				this._result = cmd.RecDirectGroupList;
			}
			else
			{
				_result = new List<IGroupInfo>();
				DpmLog.Trace.WarnFormat("Receive RecDirectGroupList is null. : {0}.Do", this.GetType().Name);
			}
        }

        /// <summary>
        /// Resultプロパティ
        /// </summary>
        public override object Result
        {
            get { return _result; }
        }
    }
}
