/*
 * Lists files under a path on one computer, located by UUID and MAC, with a sort key and a
 * requested item count. The reply's ComputerFileInfo becomes Result. It needs no update lock ID
 * and accepts callers whose permission bits fit within 28.
 */
using Caltetix.Dpm.Model;
using Caltetix.Dpm.Command;

namespace Caltetix.Dpm.Business
{
    /// <summary>
    ///GetFileSystemOperationクラス
    /// </summary>
    internal class GetFileSystemOperation : Operation
    {
        private IComputerFileInfo _result;
        private int _num;
        private int _key;
        private int _count;
        private string _uuid;
        private string _mac;
        private string _curpath;


        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="uuid">UUID</param>
        /// <param name="mac">MAC</param>
        /// <param name="curpath">PATH</param>
        /// <param name="num">CallBackID</param>
        /// <param name="key">SortKey</param>
        /// <param name="count">RequestItems</param>
        public GetFileSystemOperation(string uuid, string mac, string curpath, int num, int key, int count)
        {
            this.ExecutePermissions = Permissions.AllUser;

            // All six values are forwarded unchanged in Do. Nothing here checks ranges or nulls,
            // so the manager sees exactly what the caller passed.
            this._num = num;
            this._key = key;
            this._count = count;
            this._uuid = uuid;
            this._mac = mac;
            this._curpath = curpath;
        }

        /// <summary>
        /// Doメソッド
        /// </summary>
        protected override void Do()
        {
            GetFileListCommand cmd = new GetFileListCommand();
            cmd.ManagerInfo = this.ManagerInfo;
            cmd.SendNum = this._num;
            cmd.SendKey = this._key;
            cmd.SendCount = this._count;
            cmd.UUID = this._uuid;
            cmd.MAC = this._mac;
            cmd.CurPath = this._curpath;

            this.ProtocolProcessor.SendCommand(cmd);
            // A missing reply is replaced by a fresh ComputerFileInfo and logged, so Result is
            // non-null after Do.
            if (cmd.RecFileListInfo != null)
            {
                _result = cmd.RecFileListInfo;
            }
            else
            {
                _result = new ComputerFileInfo();
                DpmLog.Trace.WarnFormat("Receive RecFileListInfo is null. : {0}.Do", this.GetType().Name);
            }
        }

        /// <summary>
        /// Resultプロパティ
        /// </summary>
        public override object Result
        {
            // Typed as IComputerFileInfo, the same type ExecFileSystemOperation sends.
            get { return _result; }
        }
    }
}
