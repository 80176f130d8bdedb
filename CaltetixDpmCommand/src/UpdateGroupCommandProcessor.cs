/*
 * Builds the request that updates an existing group, addressed by its old group ID, and reads the
 * agent's reply. Pack validates the group info, its name and the old ID. Then, under a lock on the
 * connection, it writes the base header, a fixed integer 2, the old ID as an integer, the name,
 * the network flag, gateway, subnet mask, the reflect setting, the auto-update time settings as an
 * object and the auto-update reflect flag, ending with the end marker. UnPack reads the base reply
 * and then a list of message strings. GetJSOXEvent records the group info.
 */
using Caltetix.Dpm.Communication;
using Caltetix.Dpm.Model;

namespace Caltetix.Dpm.Command
{
	/// <summary>
    /// コマンド「グループを更新する」プロセッサを提供します。
	/// </summary>
	public class UpdateGroupCommandProcessor : WinlinuxCommandProcessor
	{
		/// <summary>
        /// 新しいインスタンスを生成します。
		/// </summary>
        /// <param name="updategroupinfo">コマンド「グループを更新する」</param>
		public UpdateGroupCommandProcessor(UpdateGroupCommand updategroupinfo)
		{
			Command = updategroupinfo;
		}

		/// <summary>
		/// プロトコルのパッキング処理を定義します。
		/// </summary>
		/// <param name="connect">接続を表す「<see cref="IConnection"/>」</param>
		protected override void Pack(IConnection connect)
		{
			DpmLog.Trace.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.ENTER));
			//#=========================================================
            //# コマンド「グループを更新する」
			//#=========================================================
			//#
			//# グループ情報
            //# 固定値"2"
            //# 更新対象となるグループのグループID
            //# グループ名
            //# ネットワーク設定
            //# デフォルトゲートウェイ
            //# サブネットマスク
            //# 所属端末への反映設定
            //# 自動更新設定
			//# 自動更新時間設定フラグ

			// 引数チェック
			if ((Command as UpdateGroupCommand).SendGroupInfo == null)
			{
				CheckParamWarnLog(ResourceMessages.IGROUPINFO_NULL);
			}

			if (string.IsNullOrEmpty((Command as UpdateGroupCommand).SendGroupInfo.Name))
			{
               CheckParamWarnLog(ResourceMessages.GROUPNAME_NULLOREMPTY);
            }
			
            if (string.IsNullOrEmpty((Command as UpdateGroupCommand).SendOldGroupId))
			{
                CheckParamWarnLog(ResourceMessages.OLDGROUPID_NULLOREMPTY);
			}		
		
			lock (connect)
			{
				// 基底情報処理
				base.Pack(connect);

                // 固定値"2"
                connect.WriteInt(2);

				// 更新対象となるグループのグループID
                connect.WriteInt(int.Parse((Command as UpdateGroupCommand).SendOldGroupId));
                DpmLog.Trace.Info(string.Format(ResourceMessages.GetMessageFromResource(ResourceMessages.OLDGROUPID), (Command as UpdateGroupCommand).SendOldGroupId));

				// グループ名
				connect.WriteString((Command as UpdateGroupCommand).SendGroupInfo.Name, Command.IsOldApi);
				DpmLog.Trace.Info(string.Format(ResourceMessages.GetMessageFromResource(ResourceMessages.GROUPNAME), (Command as UpdateGroupCommand).SendGroupInfo.Name));

				// ネットワーク
                connect.WriteBoolean((Command as UpdateGroupCommand).SendGroupInfo.Network);
				
                // デフォルトゲートウェイ
                connect.WriteString((Command as UpdateGroupCommand).SendGroupInfo.DefaultGateway, Command.IsOldApi);

				// サブネットマスク
                connect.WriteString((Command as UpdateGroupCommand).SendGroupInfo.SubnetMask, Command.IsOldApi);
				
                // 所属端末への反映設定
                connect.WriteInt((int)((Command as UpdateGroupCommand).SendIsNetReflect));
				
                // 自動更新
                AutoUpdateTimeSetting tempObjectValue = (Command as UpdateGroupCommand).SendGroupInfo.AUTimeSettingInfo;
				// The auto-update settings go through the shared object protocol, which writes
				// them with the same connection and command as the other fields.
				WinlinuxObjectBaseProtocol.ObjectSendProtocol(tempObjectValue, connect, Command);
                
                // 自動更新時間設定フラグ								
                connect.WriteInt((int)((Command as UpdateGroupCommand).SendIsAUTimeReflect));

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
			int dimensionOfArray;
			lock (connect)
			{
				ret = base.UnPack(connect);
				// The reply carries a count followed by that many message strings. Each string is
				// read and discarded so the whole reply is consumed from the connection; a count
				// of 0 reads nothing.
				dimensionOfArray = connect.ReadPositiveInt();
				for (int index = 0; index < dimensionOfArray; index++)
				{
					//メッセージ
					connect.ReadString(Command.IsOldApi);
				}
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
            IGroupInfo groupInfo = (Command as UpdateGroupCommand).SendGroupInfo;
            return JSOXLog.UpdateGroup(groupInfo);
        }
	}

}
