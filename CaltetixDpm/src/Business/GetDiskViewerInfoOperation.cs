/*
 * Fetches disk information for one computer, sending both its identifier and a numeric computer
 * ID, and exposes the disk list as Result. It needs no update lock ID and accepts callers whose
 * permission bits fit within 28.
 */
using System.Collections.Generic;
using Caltetix.Dpm.Model;
using Caltetix.Dpm.Command;

namespace Caltetix.Dpm.Business
{
    /// <summary>
    /// GetDiskViewerInfoOperation クラス
    /// </summary>
    internal class GetDiskViewerInfoOperation : Operation
    {
        private ComputerIdentifier _identifier;
        private int _computerId;
        private IList<IDiskInfo> _diskInfoList;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="identifier">identifier</param>
        /// <param name="computerId">computerId</param>
        public GetDiskViewerInfoOperation(ComputerIdentifier identifier, int computerId)
        {
            this.ExecutePermissions = Permissions.AllUser;

            this._identifier = identifier;
            this._computerId = computerId;
        }

        /// <summary>
        /// Doメソッド
        /// </summary>
        protected override void Do()
        {
            /* 通信コマンドをここで送信する */

            GetDiskViewerInfoCommand command = new GetDiskViewerInfoCommand();
            command.ManagerInfo = this.ManagerInfo;
            command.SendIdentifier = _identifier;
            // Both identifications go in the same request, and nothing here checks that they refer
            // to the same computer.
            command.SendComputerId = _computerId;

            this.ProtocolProcessor.SendCommand(command);
            // A missing reply list becomes an empty list with a warning, so Result is non-null
            // after Do.
            if (command.RcvDiskInfoList != null)
            {
                this._diskInfoList = command.RcvDiskInfoList;
            }
            else
            {
                this._diskInfoList = new List<IDiskInfo>();
                DpmLog.Trace.WarnFormat("Receive DiskInfoList is null. : {0}.Do", this.GetType().Name);
            }

        }

        /// <summary>
        /// Result プロパティ
        /// </summary>
        public override object Result
        {
            // Null only before Do runs.
            get { return _diskInfoList; }
        }
    }
}
