/*
 * Runs one console request against the deployment manager while holding a process-wide mutex, so
 * no two operations in this process overlap. A caller builds a subclass instance and calls Work
 * with an APIContext. Work locks, probes the connection, fetches the shared update lock ID if the
 * subclass asked for one, checks permission bits and then calls the subclass's Do. Do may run
 * child operations through Batch, which reuse the outer manager info, protocol processor and
 * context without locking again. The socket-failure flag and the update lock ID live in
 * DataManager.Data and are shared by all operations.
 */
using System;
using System.Threading;

using Caltetix.Dpm.Model;
using Caltetix.Dpm.Command;

namespace Caltetix.Dpm.Business
{
	/// <summary>
	///Operationクラス
	/// </summary>
	internal abstract class Operation
	{
		#region static fields

		/// <summary>
		/// Unnamed mutex held for the whole of Work, and every Operation instance waits on this
		/// same object. A Mutex belongs to the thread that took it, so Unlock must run on that
		/// thread, as it does in Work's finally.
		/// </summary>
		private static readonly Mutex _mutex = new Mutex();
		private static readonly object _lockObj = new object();
		/// <summary>
		/// Holds the managed thread ID of whichever thread first triggers the class's static
		/// initialization.
		/// </summary>
		private static int threadID = Thread.CurrentThread.ManagedThreadId;

		#endregion

		#region method
		/// <summary>
		/// Doメソッド
		/// </summary>
		protected abstract void Do();

		#endregion

		#region fields

		/// <summary>
		/// Taken from DataManager.Data.Manager at construction, and overwritten by SetParameter
		/// when this instance runs as a child or helper operation.
		/// </summary>
		private IDpmManagerInfo _managerInfo = null;

		private IProtocolProcessor _protocolProcessor = null;

        /// <summary>
        /// Null until Work or SetParameter assigns it. ExecOperation reads it without a null check,
        /// so an operation must be run through Work or Batch.
        /// </summary>
        private APIContext _context = null;

		#endregion

		#region constructor
		/// <summary>
		/// Operationクラスのコンストラクタ
		/// </summary>
		public Operation()
		{
			// The runtime type name, so log lines name the concrete subclass.
			OperationName = this.GetType().Name;
			IsRequireUpdatePrivilege = false;

			// Every operation needs a manager. Construction fails with ArgumentError when none is
			// set, and this happens before any subclass constructor body runs.
			this._managerInfo = DataManager.Data.Manager;
			if (this._managerInfo == null)
			{
				throw InternalOperationException.ArgumentError;
			}

			// The processor is chosen by the manager's DpmType, and a type with no processor also
			// fails construction.
			this._protocolProcessor = ProtocolProcessorManager.GetProtocolProcessor(this._managerInfo.DpmType);
			if (this._protocolProcessor == null)
			{
				throw InternalOperationException.ArgumentError;
			}

        }
		#endregion

		#region proproty
        /// <summary>
        /// OperationNameプロパティ
        /// </summary>
		public string OperationName { get; set; }

        /// <summary>
        /// ExecutePermissionsプロパティ
        /// </summary>
		public int ExecutePermissions { get; set; }

        /// <summary>
        /// IDpmManagerInfoプロパティ
        /// </summary>
        public IDpmManagerInfo ManagerInfo
		{
			get { return this._managerInfo; }
		}

        /// <summary>
        /// Resultプロパティ
        /// </summary>
		public virtual object Result
		{
			// Operations that return nothing keep this null. CheckConnecntionStatus reads a null
			// Result as a lost connection.
			get { return null; }
		}

        /// <summary>
        /// IProtocolProcessorプロパティ
        /// </summary>
        protected IProtocolProcessor ProtocolProcessor
		{
			get { return this._protocolProcessor; }
		}

        /// <summary>
        /// IsRequireUpdatePrivilegeプロパティ
        /// </summary>
        protected bool IsRequireUpdatePrivilege { get; set; }

		#endregion

		#region method
        /// <summary>
        /// Batchメソッド
        /// </summary>
        /// <param name="op">Operationオブジェクト</param>
        /// <returns>opのResult</returns>
		protected object Batch(Operation op)
		{
			// A null child is rejected before anything is sent.
			if (op == null)
			{
				throw InternalOperationException.InvalidOperationError;
			}

			DpmLog.Trace.DebugFormat("Enter: batch execute {0}.", op.OperationName);
			// The child inherits this operation's manager, processor and context. Its permission
			// check therefore compares the same caller bits against the child's own
			// ExecutePermissions.
			this.SetParameter(op);
			// Batch takes no mutex, probes nothing and translates no errors. It runs while the
			// outer Work holds the lock, and any exception goes back through the caller's Do to
			// Work's handlers.
			op.CheckAndAutoGetUpdatePrivilege();
			ExecOperation(op);
			DpmLog.Trace.DebugFormat("Exit : batch execute {0}.", op.OperationName);
			// Read after the child's Do, so the value reflects that run.
			return op.Result;
		}

        /// <summary>
        /// ExecOperationメソッド
        /// </summary>
        /// <param name="op">Operationオブジェクト</param>
        /// <returns>無し</returns>
		private static void ExecOperation(Operation op)
		{
			DpmLog.Trace.DebugFormat("Enter: {0}.Do()", op.OperationName);

            // Permission bits are checked only for web console requests; any other request runs Do
            // unconditionally.
            if ((op._context.IsWebConsoleRequest && CheckPermissions(op._context.CurrentPermissions, op.ExecutePermissions))
                || !(op._context.IsWebConsoleRequest))
            {
                op.Do();
            }
            else
            {
                // A refused web console request raises code 7907 without calling Do.
                throw new InternalOperationException(DpmWebErrorCode.ERR_NOAUTHORITY);
            }

			DpmLog.Trace.DebugFormat("Exit : {0}.Do()", op.OperationName);
		}

        /// <summary>
        /// CheckPermissionsメソッド
        /// </summary>
        /// <param name="currentPermissions">現在のPermissions</param>
        /// <param name="executePermissions">実行可能なPermissions</param>
        /// <returns>実行可能な場合true</returns>
		public static bool CheckPermissions(int currentPermissions, int executePermissions)
		{
			// A subset test: every bit the caller holds must also be in executePermissions, and a
			// caller with no bits is always refused. Example: current 4 against 12 gives 4 & 12 =
			// 4, so it is allowed. Current 20 against 12 gives 4, not 20, so it is refused. Any
			// current value against 0 is refused.
			if (currentPermissions != 0 && (currentPermissions & executePermissions) == currentPermissions)
			{
				return true;
			}
			else
			{
				return false;
			}
		}

       
		/// <summary>
		/// Copies manager, processor and context to op. It must run before ExecOperation on any
		/// operation other than the one Work was called on.
		/// </summary>
		private void SetParameter(Operation op)
		{
			op._managerInfo = this._managerInfo;
			op._protocolProcessor = this._protocolProcessor;
            op._context = _context;
        }

        /// <summary>
        /// Workメソッド
        /// </summary>
        public void Work(APIContext context)
        {
            DpmLog.Trace.InfoFormat("Enter:{0}.Work()", OperationName);

            // Stored before locking so the connection probe and child operations below can copy
            // it.
            _context = context;

            // Blocks with no timeout until no other operation in this process holds the mutex.
            this.Lock(); //ロック開始

            try
            {
                // A failed probe sets the socket flag and clears the update lock ID, but the operation
                // still runs. The flag only changes which error code a later failure gets.
                this.CheckConnecntionStatus();

                try
                {
                    // Fetched before Do so a mutating command has a current lock ID, including
                    // after the probe above has just cleared it.
                    this.CheckAndAutoGetUpdatePrivilege();
                    try
                    {
                        ExecOperation(this);
                    }
                    catch
                    {
                        // Any failure triggers a second probe. If the link dropped during Do, the
                        // socket flag is then set before the handlers below read it.
                        this.CheckConnecntionStatus();
                        throw;
                    }
                }
                catch (InternalOperationException e)
                {
                    // Errors already of the operation's own exception types are logged and passed
                    // on unchanged.
                    DpmLog.Error.Error(string.Format("Failed to execute {0}", OperationName), e);
                    throw;
                }
                catch (OperationException e)
                {
                    DpmLog.Error.Error(string.Format("Failed to execute {0}", OperationName), e);
                    throw;
                }
                catch (EnumValueNotDefindException e)
                {
                    DpmLog.Error.Error(string.Format("Failed to execute {0}", OperationName), e);
                    // Wrapped as code 7890, with the original kept as inner exception.
                    throw new InternalOperationException(DpmWebErrorCode.ERR_COMMON, e);
                }
                catch (Exception e)
                {
                    DpmLog.Error.Error(string.Format("Failed to execute {0}", OperationName), e);
                    // Other exceptions lose their original: the code is 7895 when either probe saw
                    // the connection fail, and 7890 otherwise.
                    if (DataManager.Data.SocketOccurs.OccuredSockError)
                    {
                        throw new InternalOperationException(DpmWebErrorCode.ERR_SOCKET);
                    }
                    else
                    {
                        throw new InternalOperationException(DpmWebErrorCode.ERR_COMMON);
                    }
                }
            }
            finally
            {
                // Resets the socket flag for the next operation, then releases the mutex on this
                // same thread.
                ClearOccurSockError();

                this.Unlock(); //ロック終了
            }

            DpmLog.Trace.InfoFormat("Exit :{0}.Work()", OperationName);
        }
        /// <summary>
		/// ソケット接続状態を取得してDataManagerに保持
		/// </summary>
		protected virtual void CheckConnecntionStatus()
		{
			DpmLog.Trace.DebugFormat("Enter:{0}.CheckConnecntionStatus()", this.OperationName);
			// The probe is itself an operation run with this one's parameters, so it passes
			// through the same permission gate. An exception from it is only logged.
			CheckConnectionStatusOperation op = new CheckConnectionStatusOperation();
			this.SetParameter(op);
			try
			{
				ExecOperation(op);
			}
			catch (Exception e)
			{
				DpmLog.Error.Warn(string.Format("Failed to execute {0}", op.OperationName), e);
			}

			// A missing result and false both count as a lost connection.
			if (op.Result == null || (bool)op.Result == false)
			{
				this.SetOccurSockError();
			}

			DpmLog.Trace.DebugFormat("Exit :{0}.CheckConnecntionStatus()", this.OperationName);
		}

		/// <summary>
		/// ソケットエラーの発生をクリアする
		/// </summary>
		private static void ClearOccurSockError()
		{
			SocketErrorOccursInfo info = new SocketErrorOccursInfo();
			info.OccuredSockError = false;

			DataManager.Data.SocketOccurs = info;
		}

		/// <summary>
		/// ソケットエラーの発生を記録する
		/// </summary>
		protected void SetOccurSockError()
		{
			DpmLog.Trace.DebugFormat("Enter:{0}.SetOccurSockError()", this.OperationName);
			SocketErrorOccursInfo info = new SocketErrorOccursInfo();
			info.OccuredSockError = true;

			DataManager.Data.SocketOccurs = info;
			// A lost connection also drops the shared update lock ID, so the next operation that
			// needs it fetches a fresh one.
			ClearUpdatePrivilege();

			DpmLog.Trace.DebugFormat("Exit :{0}.SetOccurSockError()", this.OperationName);
		}

		/// <summary>
		/// 共通ロックIDをクリア
		/// </summary>
		protected static void ClearUpdatePrivilege()
		{
			DpmLog.Trace.DebugFormat("Clear UpdatePrivilege.");
			// An empty string is what CheckAndAutoGetUpdatePrivilege treats as no lock held.
			DataManager.Data.LockedId = string.Empty;
		}

		/// <summary>
		/// 共通ロックIDを取得
		/// </summary>
		protected static string UpdatePrivilege { get { return DataManager.Data.LockedId; } }

		/// <summary>
		/// 必要に応じて、アップデート権の取得
		/// </summary>
		private void CheckAndAutoGetUpdatePrivilege()
		{
			// Fetches only when the subclass asked for it and no ID is held. Otherwise the shared
			// ID is reused across operations until a socket failure clears it.
			if (IsRequireUpdatePrivilege && string.IsNullOrEmpty(UpdatePrivilege))
			{
				//パフォーマンス向上のため、更新権限取得
				GetUpdatePrivilegeOperation op = new GetUpdatePrivilegeOperation();
				this.SetParameter(op);
				// Unlike the probe, a failure here propagates, so Do never runs without the lock
				// ID it needed.
				ExecOperation(op);
				DpmLog.Trace.InfoFormat("Auto get UpdatePrivilege because {0} need. LockId={1}", this.OperationName, Operation.UpdatePrivilege);
			}
		}

        #region lock

        /// <summary>
        /// すべてのオペレーションにロックする
        /// </summary>
        private void Lock()
        {
            _mutex.WaitOne();
            DpmLog.Trace.DebugFormat("Locked:{0}", this.OperationName);
        }

        /// <summary>
        /// Lock中のすべてのオペレーションのロック解除
        /// </summary>
        private void Unlock()
        {
            _mutex.ReleaseMutex();
            DpmLog.Trace.DebugFormat("Unlocked:{0}", this.OperationName);
        }

        #endregion lock

        #endregion

    }
}
