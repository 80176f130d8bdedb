/*
 * Fetches the details of one group. Pack writes SendGroupId as an integer. UnPack reads the
 * group's ID and name, the parent's ID and name, four count fields, a network flag, the gateway
 * and subnet mask, and then an automatic time setting sublayer. These are stored as RecGroupInfo.
 * GetJSOXEvent builds an event from the sent ID and RecGroupInfo, so it sees received data only
 * after UnPack has run.
 */
namespace Caltetix.Dpm.Command
{
    using Caltetix.Dpm.Communication;
    using Caltetix.Dpm.Model;

    /// <summary>
    ///  <para>処理名      ：グループ情報の取得処理コマンド実行クラス。</para>
    ///  <para>クラス名    ：GetGroupCommandProcessor。</para>
    ///  <para>バージョン  ：6.0.0.0。</para>
    ///  <para>作成日付    ：2007.08.23。</para>
    ///  <para>更新日付    ：</para>
    /// </summary>
    public class GetGroupCommandProcessor : WinlinuxCommandProcessor
    {
        /// <summary>
        /// <para>処理名      ：コンストラクタ。</para>
        /// <para>クラス名    ：GetGroupCommandProcessor。</para>
        /// <para>関数名    ：GetGroupCommandProcessor。</para>
        /// <para>引数1      ：（I）GetGroupCommand。</para>
        /// <para>返信値      ：void。</para>
        /// <para>作成日付    ：2007.08.23。</para>
        /// <para>更新日付    ：20160408 GetGroupCommand -> GetGroupCommandProcessor</para>
        /// </summary>
        public GetGroupCommandProcessor(GetGroupCommand command)
        {
            // コマンドを保持する
            this.Command = command;
        }

        #region ::WinlinuxCommandProcessorオーバーライド メソッド

        /// <summary>
        /// <para>処理名      ：パケット送信プロトコル作成処理。</para>
        /// <para>クラス名    ：GetGroupCommandProcessor。</para>
        /// <para>関数名    ：Pack。</para>
        /// <para>引数1      ：（I）IConnection。</para>
        /// <para>返信値      ：void。</para>
        /// <para>作成日付    ：2007.08.23。</para>
        /// <para>更新日付    ：</para>
        /// </summary>
        protected override void Pack(IConnection connect)
        {
            DpmLog.Trace.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.ENTER));

            string strGroupId = ((GetGroupCommand)this.Command).SendGroupId;

            // A null or empty ID is reported here. int.Parse below throws for it, and for any
            // non-numeric text.
            if (string.IsNullOrEmpty(strGroupId))
            {
                // グループＩＤなしの場合、異常出力を行う
                this.CheckParamWarnLog(ResourceMessages.GROUPID_NULLOREMPTY);
            }

            lock (connect)
            {
                // The header goes out before the ID is parsed and written.
                base.Pack(connect);

                // 指定グループのＩＤ
                connect.WriteInt(int.Parse(strGroupId));
                DpmLog.Trace.Info(string.Format(ResourceMessages.GetMessageFromResource(ResourceMessages.GROUPID), strGroupId));

                // フレーム終了
                connect.WriteSerialEnd();
            }

            DpmLog.Trace.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.LEAVE));
        }

        /// <summary>
        /// <para>処理名      ：パケット受信プロトコル解析処理。</para>
        /// <para>クラス名    ：GetGroupCommandProcessor。</para>
        /// <para>関数名    ：UnPack。</para>
        /// <para>引数1      ：（I）IConnection。</para>
        /// <para>返信値　    ：void。</para>
        /// <para>作成日付    ：2007.08.23。</para>
        /// <para>更新日付    ：</para>
        /// </summary>
        protected override bool UnPack(IConnection connect)
        {
            DpmLog.Trace.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.ENTER));

            bool reciveFlg = false;

            lock (connect)
            {
                reciveFlg = base.UnPack(connect);

                if (reciveFlg)
                {
                    // フレーム情報の解析を行う
                    IGroupInfo groupInfo = (IGroupInfo)ResourceFactory.CreateObject(typeof(IGroupInfo));

                    // Both the group ID and the parent ID arrive as integers and are kept as
                    // decimal strings.
                    groupInfo.Id = connect.ReadInt().ToString();
                    groupInfo.Name = connect.ReadString(this.Command.IsOldApi);
                    DpmLog.Trace.Info(string.Format(ResourceMessages.GetMessageFromResource(ResourceMessages.GROUPNAME), groupInfo.Name));

                    groupInfo.ParentGroupId = connect.ReadInt().ToString();
                    groupInfo.ParentGroupName = connect.ReadString(this.Command.IsOldApi);
                    // The four counts arrive in the order DirectSubGrpCount, AllSubGrpCount,
                    // DirectCMPCount and AllCMPCount.
                    groupInfo.DirectSubGrpCount = connect.ReadInt();
                    groupInfo.AllSubGrpCount = connect.ReadInt();
                    groupInfo.DirectCMPCount = connect.ReadInt();
                    groupInfo.AllCMPCount = connect.ReadInt();
                    groupInfo.Network = connect.ReadBoolean();
                    groupInfo.DefaultGateway = connect.ReadString(this.Command.IsOldApi);
                    // This is the last plain field. The sublayer after it is received into the
                    // AUTimeSettingInfo object that groupInfo already holds.
                    groupInfo.SubnetMask = connect.ReadString(this.Command.IsOldApi);

                    // 自動時刻あわせ情報サブレイヤーのデータを受信
                    WinlinuxObjectBaseProtocol.ObjectReceiveProtocol(groupInfo.AUTimeSettingInfo, connect, this.Command);

                    // グループ情報
                    ((GetGroupCommand)this.Command).RecGroupInfo = groupInfo;
                }
            }

            DpmLog.Trace.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.LEAVE));
            return reciveFlg;
        }

        /// <summary>
        /// <para>処理名      ：イベントログ出力処理。</para>
        /// <para>クラス名    ：GetGroupCommandProcessor。</para>
        /// <para>関数名    ：GetJSOXEvent。</para>
        /// <para>作成日付    ：2013.01.10。</para>
        /// <para>更新日付    ：</para>
        /// <para>引数取得を、IGroupInfoからGetGroupCommandに変更し、コマンド処理で行うようにした。</para>
        /// </summary>
        protected override JSOXEvent GetJSOXEvent()
        {
            // Passes both the requested ID and the received info. If the base class rejected the
            // reply, UnPack did not assign RecGroupInfo.
            return JSOXLog.GetGroupInformaton((this.Command as GetGroupCommand).SendGroupId, (this.Command as GetGroupCommand).RecGroupInfo);
        }

        #endregion
    }
}
