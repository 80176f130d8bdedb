/*
 * Creates a scenario group under a parent group on the server. Pack sends the group name and then
 * the parent group id after the base request. UnPack checks only the base reply status.
 * GetJSOXEvent records the sent name and parent id for the audit log.
 */
using System;
using Caltetix.Dpm.Communication;
using Caltetix.Dpm.Model;

namespace Caltetix.Dpm.Command
{
    /// <summary>
    ///     シナリオグループ追加コマンド処理クラス
    /// </summary>
    public class AddScenarioGroupCommandProcessor : WinlinuxCommandProcessor
    {
        /// <summary>
        ///     コンストラクタ
        /// </summary>
        /// <param name="command">シナリオグループ追加コマンド</param>
        public AddScenarioGroupCommandProcessor(AddScenarioGroupCommand command)
        {
            this.Command = command;
        }

        /// <summary>
        ///     Protocolを送信
        /// </summary>
        /// <param name="connect">コネクション</param>
        protected override void Pack(IConnection connect)
        {
            DpmLog.Trace.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.ENTER));

            string tmpGroupName = ((AddScenarioGroupCommand)this.Command).SendGroupName;
            // A null or empty name is reported through CheckParamWarnLog; if that call returns,
            // the request is still sent with that name.
            if (string.IsNullOrEmpty(tmpGroupName))
            {
                CheckParamWarnLog(ResourceMessages.GROUPNAME_NULLOREMPTY);
            }

            lock (connect)
            {
                base.Pack(connect);

                //送信グループ名設定
                connect.WriteString(tmpGroupName, this.Command.IsOldApi);
                DpmLog.Trace.Info(string.Format(ResourceMessages.GetMessageFromResource(ResourceMessages.GROUPNAME),
                        tmpGroupName));

                string tmpParentGroupId = ((AddScenarioGroupCommand)this.Command).SendParentGroupId;
                // The parent id travels as an integer after the name. Int32.Parse throws on null
                // or non-numeric text after the name has already been written.
                connect.WriteInt(Int32.Parse(tmpParentGroupId));
                DpmLog.Trace.Info(string.Format(ResourceMessages.GetMessageFromResource(ResourceMessages.GROUPID), tmpParentGroupId));

                connect.WriteSerialEnd();
            }
            DpmLog.Trace.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.LEAVE));
        }

        /// <summary>
        ///     レスポンスを受信
        /// </summary>
        /// <param name="connect">コネクション</param>
        /// <returns>True:成功、False:失敗</returns>
        protected override Boolean UnPack(IConnection connect)
        {
            DpmLog.Trace.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.ENTER));

            bool tmpSuccess = false;

            lock (connect)
            {
                // No reply body is read for this command; success depends only on the base status.
                tmpSuccess = base.UnPack(connect);
            }
            DpmLog.Trace.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.LEAVE));
            return tmpSuccess;
        }

        protected override JSOXEvent GetJSOXEvent()
        {
            // The audit record is built from the sent values alone, so it holds the name and
            // parent id but no id for the new group.
            IScenarioGroupInfo tmpInfo = new ScenarioGroupInfo();
            tmpInfo.GroupName = ((AddScenarioGroupCommand)this.Command).SendGroupName;
            tmpInfo.ParentGroupId = ((AddScenarioGroupCommand)this.Command).SendParentGroupId;
            return JSOXLog.AddScenarioGroup(tmpInfo);
        }
    }
}
