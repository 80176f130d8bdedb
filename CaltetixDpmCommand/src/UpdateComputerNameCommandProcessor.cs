/*
 * Builds the request that renames a managed computer, identified by UUID and MAC, and supplies its
 * audit record. Pack runs a series of argument checks that report through CheckParamWarnLog. Then,
 * under a lock on the connection, it writes the base header, UUID, MAC, computer name and host
 * name, followed by the end marker. UnPack defers to the base reading under the same lock, and
 * GetJSOXEvent records the identifier and the new computer name.
 */
using Caltetix.Dpm.Communication;
using Caltetix.Dpm.Model;

namespace Caltetix.Dpm.Command
{
	/// <summary>
	/// コマンド「コンピュータ名を更新する」プロセッサを提供します。
	/// </summary>
	public class UpdateComputerNameCommandProcessor : WinlinuxCommandProcessor
	{
		/// <summary>
        /// 新しいインスタンスを生成します。
		/// </summary>
        /// <param name="updatecomputername">コマンド「コンピュータ名を更新する」</param>
		public UpdateComputerNameCommandProcessor(UpdateComputerNameCommand updatecomputername)
		{
			Command = updatecomputername;
		}

		/// <summary>
		/// プロトコルのパッキング処理を定義します。
		/// </summary>
		/// <param name="connect">接続を表す「<see cref="IConnection"/>」</param>
		protected override void Pack(IConnection connect)
		{
			DpmLog.Trace.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.ENTER));
			//#=========================================================
			//# コマンド「コンピュータ名を更新する」
			//#=========================================================
			//#
			//# 管理対象コンピュータ識別情報
			//# コンピュータ名
			//# ホスト名

			// 引数チェック
			if ((Command as UpdateComputerNameCommand).SendComputerIdentifier == null)
			{
				CheckParamWarnLog(ResourceMessages.COMPUTERIDENTIFIER_NULL);
			}

			// A null UUID or MAC is reported separately from the empty-string case below, which
			// only compares against string.Empty.
			if ((Command as UpdateComputerNameCommand).SendComputerIdentifier.UUID == null ||
				(Command as UpdateComputerNameCommand).SendComputerIdentifier.MACAddress == null)
			{
				CheckParamWarnLog(ResourceMessages.UUIDORMAC_NULL);
			}

			// This check fires only when both UUID and MAC equal the empty string. If one is empty
			// and the other is set, the check passes, so a computer can be named by either value
			// alone.
			if (string.Empty == (Command as UpdateComputerNameCommand).SendComputerIdentifier.UUID
				&& string.Empty == (Command as UpdateComputerNameCommand).SendComputerIdentifier.MACAddress)
			{
				CheckParamWarnLog(ResourceMessages.BOTHUUIDANDMAC_EMPTY);
			}

			// Only the host name is checked among the names; SendComputerName is written as given.
			if (string.IsNullOrEmpty((Command as UpdateComputerNameCommand).SendHostName))
			{
				CheckParamWarnLog(ResourceMessages.HOSTNAME_NULLOREMPTY);
			}

			lock (connect)
			{
				// 基底情報処理
				base.Pack(connect);

				// UUID
				connect.WriteString((Command as UpdateComputerNameCommand).SendComputerIdentifier.UUID, Command.IsOldApi);
				DpmLog.Trace.Info(string.Format(ResourceMessages.GetMessageFromResource(ResourceMessages.UUID), (Command as UpdateComputerNameCommand).SendComputerIdentifier.UUID));

				// MAC
                connect.WriteString((Command as UpdateComputerNameCommand).SendComputerIdentifier.MACAddress, Command.IsOldApi);
                DpmLog.Trace.Info(string.Format(ResourceMessages.GetMessageFromResource(ResourceMessages.MAC), (Command as UpdateComputerNameCommand).SendComputerIdentifier.MACAddress));

				// コンピュータ名
				connect.WriteString((Command as UpdateComputerNameCommand).SendComputerName, Command.IsOldApi);
				DpmLog.Trace.Info(string.Format(ResourceMessages.GetMessageFromResource(ResourceMessages.COMPUTERNAME), (Command as UpdateComputerNameCommand).SendComputerName));

				// ホスト名
				connect.WriteString((Command as UpdateComputerNameCommand).SendHostName, Command.IsOldApi);
				DpmLog.Trace.Info(string.Format(ResourceMessages.GetMessageFromResource(ResourceMessages.HOSTNAME), (Command as UpdateComputerNameCommand).SendHostName));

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
            // The audit entry records the identifier and the computer name but not the host name.
            return JSOXLog.UpdateComputerName(
                (Command as UpdateComputerNameCommand).SendComputerIdentifier,
                (Command as UpdateComputerNameCommand).SendComputerName);
        }
	}
}
