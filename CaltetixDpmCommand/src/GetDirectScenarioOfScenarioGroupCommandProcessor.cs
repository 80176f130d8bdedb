/*
 * Requests one page of the scenarios that sit directly in a scenario group and adds them to the
 * command's RecScenarioListInfo. Pack sends the group id, start number, search key and page size
 * after the base protocol part. UnPack reads the total count and the count on this page once
 * base.UnPack succeeds, then reads that many name and tag pairs. The two methods share only the
 * command object: its Send values go out and its Rec values are filled from the reply.
 */
using Caltetix.Dpm.Communication;
using Caltetix.Dpm.Model;

namespace Caltetix.Dpm.Command
{
    public class GetDirectScenarioOfScenarioGroupCommandProcessor : WinlinuxCommandProcessor
    {
        public GetDirectScenarioOfScenarioGroupCommandProcessor(GetDirectScenarioOfScenarioGroupCommand command)
        {
            this.Command = command;
        }
        protected override void Pack(IConnection connect)
        {
            DpmLog.Trace.Info(ResourceMessages.GetMessageFromResource(ResourceMessages.ENTER));
            var groupId = ((GetDirectScenarioOfScenarioGroupCommand)this.Command).SendGroupId;
            var num = ((GetDirectScenarioOfScenarioGroupCommand)this.Command).SendNum;
            var key = ((GetDirectScenarioOfScenarioGroupCommand)this.Command).SendKey;
            var count = ((GetDirectScenarioOfScenarioGroupCommand)this.Command).SendCount;
            // The four integers must follow in exactly this order: group id, start number, key,
            // count. The group id is parsed from decimal text with int.Parse, so "4" is sent as 4.
            lock (connect)
            {
                //Winlinux汎用コマンドプロトコル通信
                base.Pack(connect);
                //GroupIDを送信
                connect.WriteInt(int.Parse(groupId));
                //指定取得開始番号を送信
                connect.WriteInt(num);
                //検索キーワードの送信
                connect.WriteInt(key);
                //取得件数の送信
                connect.WriteInt(count);
                DpmLog.Trace.Info(string.Format(ResourceMessages.GetMessageFromResource(ResourceMessages.GROUPID), groupId));
                //送受信終了プロトコルデータの送信
                connect.WriteSerialEnd();
            }
            DpmLog.Trace.Info(ResourceMessages.GetMessageFromResource(ResourceMessages.LEAVE));
        }
        protected override bool UnPack(IConnection connect)
        {
            DpmLog.Trace.Info(ResourceMessages.GetMessageFromResource(ResourceMessages.ENTER));
            var result = false;
            lock (connect)
            {
                //Winlinux汎用コマンドプロトコル処理
                result = base.UnPack(connect);
                var count_all = 0;
                // When the base reply fails, nothing more is read, and RecScenarioListInfo keeps
                // whatever it held before.
                if (result)
                {
                    //全体数を受信
                    count_all = connect.ReadPositiveInt();
                    ((GetDirectScenarioOfScenarioGroupCommand)this.Command).RecScenarioListInfo.CountAll = count_all;
                    //ページ内件数を受信
                    int count_page = connect.ReadPositiveInt();
                    ((GetDirectScenarioOfScenarioGroupCommand)this.Command).RecScenarioListInfo.CountPage = count_page;

                    DpmLog.Trace.Debug(string.Format(ResourceMessages.GetMessageFromResource(ResourceMessages.SCENARIOCOUNT), count_all));
                    // The loop runs on count_page, not count_all. With 250 scenarios in total and
                    // a page of 50, CountAll becomes 250 and exactly 50 entries are read.
                    // ScenarioList is appended to with Add and is not cleared here.
                    for (int i = 0; i < count_page; i++)
                    {
                        // Each entry is created through ResourceFactory for the IScenarioInfo
                        // interface, and its fields are read in wire order: the name string first,
                        // then the tag integer.
                        IScenarioInfo scenario = (IScenarioInfo)ResourceFactory.CreateObject(typeof(IScenarioInfo));
                        //シナリオ名を受信する
                        scenario.ScenarioName = connect.ReadString(this.Command.IsOldApi);
                        //配備設定状況を受信する
                        scenario.ScenarioTagInfo = connect.ReadInt();
                        ((GetDirectScenarioOfScenarioGroupCommand)this.Command).RecScenarioListInfo.ScenarioList.Add(scenario);
                    }
                }
            }
            DpmLog.Trace.Info(ResourceMessages.GetMessageFromResource(ResourceMessages.LEAVE));
            return result;
        }
    }
}
