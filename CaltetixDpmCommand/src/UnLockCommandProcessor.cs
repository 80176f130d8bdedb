/*
 * Builds the request that gives up an access lock held under a lock ID, and supplies its audit
 * record. Pack checks the ID, then holds a lock on the connection while it writes the base header,
 * the ID as the only field and the end marker. UnPack defers to the base reading under the same
 * lock.
 */
using Caltetix.Dpm.Communication;
using Caltetix.Dpm.Model;

namespace Caltetix.Dpm.Command
{
	/// <summary>
    /// コマンド「アクセス特権の取得放棄を通知する」プロセッサを提供します。
	/// </summary>
	public class UnLockCommandProcessor : WinlinuxCommandProcessor
	{
		/// <summary>
        /// 新しいインスタンスを生成します。
		/// </summary>
        /// <param name="command">コマンド「アクセス特権の取得放棄を通知する」</param>
		public UnLockCommandProcessor(UnLockCommand command)
		{
			Command = command;
		}

		/// <summary>
		/// プロトコルのパッキング処理を定義します。
		/// </summary>
		/// <param name="connect">接続を表す「<see cref="IConnection"/>」</param>
		protected override void Pack(IConnection connect)
		{
			DpmLog.Trace.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.ENTER));

            // 引数チェック
            if (string.IsNullOrEmpty((Command as UnLockCommand).SendLockID))
            {
                CheckParamWarnLog(ResourceMessages.LOCKID_NULLOREMPTY);
            }

			lock (connect)
			{
				// 基底情報処理
				base.Pack(connect);

                // The lock ID is the only field after the header. It is written with the command's
                // IsOldApi flag, like every string in these requests.
                connect.WriteString((Command as UnLockCommand).SendLockID, Command.IsOldApi);

				// パック終了通知
				connect.WriteSerialEnd();
			}
			DpmLog.Trace.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.LEAVE));
		}

		/// <summary>
		/// プロトコルのアンパッキング処理を定義します。
		/// </summary>
		/// <param name="connect">接続を表す「<see cref="IConnection"/>」</param>
		protected override bool UnPack(IConnection connect)
		{
			DpmLog.Trace.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.ENTER));
			bool ret = false;
			lock (connect)
			{
				ret = base.UnPack(connect);
			}
			DpmLog.Trace.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.LEAVE));
			return ret;
		}

        /// <summary>
        /// RCS操作ログのJSOXログを取得します。
        /// </summary>
        /// <returns>RCS操作ログのJSOXログ</returns>
        protected override JSOXEvent GetJSOXEvent()
        {
            // The audit entry takes no arguments, so it does not record which lock ID was
            // released.
            return JSOXLog.ReleaseAccessPrivilege();
        }
	}
}
