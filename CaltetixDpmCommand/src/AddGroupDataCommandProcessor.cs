/*
 * Sends a request that creates a group. A null group info is rejected before anything is written.
 * Otherwise the header goes out, then the group name, parent group ID, the three auto-update
 * config network fields and the serialized auto-update time setting. The body ends with
 * WriteSerialEnd. The base class checks the reply, and the audit event is built from the group
 * info.
 */
using Caltetix.Dpm.Communication;
using Caltetix.Dpm.Model;

namespace Caltetix.Dpm.Command
{
	/// <summary>
	/// AddGroupDataCommandプロセッサクラス
	/// </summary>
	public class AddGroupDataCommandProcessor : WinlinuxCommandProcessor
    {
		/// <summary>
		/// AddGroupDataCommandプロセッサコンストラクタ
		/// </summary>
        /// <param name="addgroupdata">AddGroupDataコマンド</param>
        public AddGroupDataCommandProcessor(AddGroupDataCommand addgroupdata)
		{
			this.Command = addgroupdata;
		}

		#region パケット生成(Pack生成)
        /// <summary>
        /// パケットの生成
        /// </summary>
        /// <param name="connect">コネクション</param>
		protected override void Pack(IConnection connect)
		{
			DpmLog.Trace.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.ENTER));

			// A null group info stops with InternalOperationException 7896 before any bytes are
			// written.
			if ((this.Command as AddGroupDataCommand).SendGroupInfo == null)
			{
                CheckParamWarnLog(ResourceMessages.IGROUPINFO_NULL);
			}
			
			lock (connect)
			{
				base.Pack(connect);
				//<GroupName>
				connect.WriteString((this.Command as AddGroupDataCommand).SendGroupInfo.Name, this.Command.IsOldApi);
				// The next field, ParentGroupId, goes through int.Parse. A non-numeric or null
				// value throws after the header and name have been sent.
				DpmLog.Trace.Info(string.Format(ResourceMessages.GetMessageFromResource(ResourceMessages.GROUPNAME), (this.Command as AddGroupDataCommand).SendGroupInfo.Name));
				//<UpperGroupID>
				connect.WriteInt(int.Parse((this.Command as AddGroupDataCommand).SendGroupInfo.ParentGroupId));
				//<AUConfigFileNetworkSign>
				connect.WriteBoolean((this.Command as AddGroupDataCommand).SendGroupInfo.Network);
				//<AUConfigFileNetworkGateway>
				connect.WriteString((this.Command as AddGroupDataCommand).SendGroupInfo.DefaultGateway, this.Command.IsOldApi);
				//<AUConfigFileNetworkMask>
				connect.WriteString((this.Command as AddGroupDataCommand).SendGroupInfo.SubnetMask, this.Command.IsOldApi);
                //AutoUpadateTime
                AutoUpdateTimeSetting settings = (this.Command as AddGroupDataCommand).SendGroupInfo.AUTimeSettingInfo;
                // The auto-update time setting is serialized through WinlinuxObjectBaseProtocol,
                // which receives the command so it can use its API settings.
                WinlinuxObjectBaseProtocol.ObjectSendProtocol(settings, connect, this.Command);
                connect.WriteSerialEnd();
			}
			DpmLog.Trace.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.LEAVE));
		}
		#endregion

		#region 結果情報解析(UnPack生成)
		protected override bool UnPack(IConnection connect)
		{
			DpmLog.Trace.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.ENTER));
            bool ret;
			lock (connect)
			{
				// Only the base reply header is read.
				ret = base.UnPack(connect);
			}
			DpmLog.Trace.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.LEAVE));
            return ret;
        }
		#endregion
        #region ログ
        protected override JSOXEvent GetJSOXEvent()
        {
            // The audit event is built from the same group info that was sent.
            return JSOXLog.AddGroup((this.Command as AddGroupDataCommand).SendGroupInfo);
        }
        #endregion
    }
}
