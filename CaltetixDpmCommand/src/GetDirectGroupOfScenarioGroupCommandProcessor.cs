/*
 * Asks the server for the groups directly under one scenario group and stores the reply on the
 * command. Pack writes the group id after the base request. UnPack reads the parent group, the
 * group name and then one record per sub-group into a new list on the command. GetJSOXEvent builds
 * the audit record from the sent id and that list.
 */
using System;
using Caltetix.Dpm.Communication;
using Caltetix.Dpm.Model;

namespace Caltetix.Dpm.Command
{
    /// <summary>
    ///     シナリオグループ直下のグループ取得コマンド処理クラス
    /// </summary>
    public class GetDirectGroupOfScenarioGroupCommandProcessor : WinlinuxCommandProcessor
    {
        /// <summary>
        ///     コンストラクタ
        /// </summary>
        /// <param name="command">シナリオグループ一覧取得用コマンド</param>
        public GetDirectGroupOfScenarioGroupCommandProcessor(GetDirectGroupOfScenarioGroupCommand command)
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

            // SendGroupId is held as a string but sent as an integer. It is parsed only after
            // base.Pack has already written to the connection, so a null or non-numeric id throws
            // partway through the request.
            string tmpGroupId = ((GetDirectGroupOfScenarioGroupCommand)this.Command).SendGroupId;

            // Holding the lock across base.Pack and the body keeps another thread using the same
            // connection object from interleaving its writes.
            lock (connect)
            {
                base.Pack(connect);

                //送信グループID設定
                connect.WriteInt(Int32.Parse(tmpGroupId));
                DpmLog.Trace.Info(string.Format(ResourceMessages.GetMessageFromResource(ResourceMessages.GROUPID), tmpGroupId));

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
            int tmpGroupCount;
            GetDirectGroupOfScenarioGroupCommand tmpCmd;
            String tmpString;

            lock (connect)
            {
                // The body is read only when base.UnPack reports success. Otherwise
                // RecScenarioGoupList is left as it was, which is null on a new command.
                tmpSuccess = base.UnPack(connect);
                tmpGroupCount = 0;

                if (tmpSuccess)
                {
                    tmpCmd = (GetDirectGroupOfScenarioGroupCommand)this.Command;
                    // A new list replaces any earlier one, so a reused command never mixes the
                    // results of two calls.
                    tmpCmd.RecScenarioGoupList = new ScenarioGroupListInfo();

                    //親グループID取得
                    tmpCmd.RecScenarioGoupList.ParentGroupId = connect.ReadInt().ToString();

                    //親グループ名取得
                    tmpString = connect.ReadString(this.Command.IsOldApi);
                    tmpCmd.RecScenarioGoupList.ParentGroupName = tmpString;
                    DpmLog.Trace.Info(string.Format(ResourceMessages.GetMessageFromResource(ResourceMessages.GROUPNAME),
                            tmpString));

                    // Fields must be read in the server's order: parent id, parent name, group
                    // name, count, then six fields per sub-group. Reading one out of place shifts
                    // every later value.
                    tmpCmd.RecScenarioGoupList.GroupName = connect.ReadString(this.Command.IsOldApi);

                    //グループ数取得
                    tmpGroupCount = connect.ReadPositiveInt();
                    DpmLog.Trace.Debug(string.Format(ResourceMessages.GetMessageFromResource(ResourceMessages.COMPUTERCOUNT),
                            tmpGroupCount));

                    // A count of 2 reads two records, each of id, name and four counts, and adds
                    // two entries. A count of 0 leaves the list empty.
                    for (int loop = 0; loop < tmpGroupCount; loop++)
                    {
                        IScenarioGroupInfo tmpDat = (IScenarioGroupInfo)ResourceFactory.CreateObject(typeof(IScenarioGroupInfo));
                        tmpDat.GroupId = connect.ReadInt().ToString();
                        tmpDat.GroupName = connect.ReadString(this.Command.IsOldApi);
                        tmpDat.DirectSubGroupCount = connect.ReadInt();
                        tmpDat.SubGroupCount = connect.ReadInt();
                        tmpDat.DirectScenarioCount = connect.ReadInt();
                        tmpDat.ScenarioCount = connect.ReadInt();
                        tmpCmd.RecScenarioGoupList.ScenarioGroupList.Add(tmpDat);

                        DpmLog.Trace.InfoFormat("SubGroup:{0}, GroupCount:{1}/{2}, ScenarioCount:{3}/{4}",
                                tmpDat.GroupName, tmpDat.DirectSubGroupCount, tmpDat.SubGroupCount, tmpDat.DirectScenarioCount, tmpDat.ScenarioCount);
                    }
                }
            }
            DpmLog.Trace.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.LEAVE));
            return tmpSuccess;
        }

        /// <summary>
        /// Builds the audit record from the sent id and the received list. After a failed reply,
        /// that list is whatever the command already held.
        /// </summary>
        protected override JSOXEvent GetJSOXEvent()
        {
            return JSOXLog.GetScenarioGroupInformaton(
                ((GetDirectGroupOfScenarioGroupCommand)this.Command).SendGroupId,
                ((GetDirectGroupOfScenarioGroupCommand)this.Command).RecScenarioGoupList);
        }
    }
}
