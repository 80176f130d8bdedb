/*
 * Fetches the groups that sit directly under one group. Pack sends the target group ID as an
 * integer. UnPack reads a group count and then, for each group, its ID, name and four count
 * fields, each built into an IGroupInfo. The groups are collected into RecDirectGroupList on the
 * command, and a new list replaces any earlier one only when the reply header is accepted.
 */
namespace Caltetix.Dpm.Command
{
    using System.Collections.Generic;
    using Caltetix.Dpm.Communication;
    using Caltetix.Dpm.Model;

    /// <summary>
    ///  <para>処理名      ：対象グループ配下の直下のグループ情報取得処理コマンド実行クラス。</para>
    ///  <para>クラス名    ：GetDirectGrpOfCMPGrpProcessor。</para>
    ///  <para>バージョン  ：5.2.00.1。</para>
    ///  <para>作成日付    ：2008.04.24。</para>
    ///  <para>更新日付    ：</para>
    /// </summary>
    public class GetDirectGrpOfCMPGrpProcessor : WinlinuxCommandProcessor
    {
        #region メソッド

        #region public メソッド

        /// <summary>
        /// <para>処理名        ：コンストラクタ。</para>
        /// <para>クラス名      ：GetDirectGrpOfCMPGrpProcessor。</para>
        /// <para>関数名        ：GetDirectGrpOfCMPGrpProcessor。</para>
        /// <para>引数1         ：(I)GetDirectGrpOfCMPGrpCommand。</para>
        /// <para>返信値        ：void。</para>
        /// <para>作成日付      ：2008.04.24。</para>
        /// <para>更新日付      ：</para>
        /// </summary>
        public GetDirectGrpOfCMPGrpProcessor(GetDirectGrpOfCMPGrpCommand command)
        {
            // コマンドを保持する
            this.Command = command;
        }

        #endregion

        #region ::WinlinuxCommandProcessorオーバーライド メソッド

        /// <summary>
        /// <para>処理名      ：パケット送信プロトコル作成処理。</para>
        /// <para>クラス名    ：GetDirectGrpOfCMPGrpProcessor。</para>
        /// <para>関数名    ：Pack。</para>
        /// <para>引数1      ：（I）IConnection。</para>
        /// <para>返信値      ：void。</para>
        /// <para>作成日付    ：2008.04.24。</para>
        /// <para>更新日付    ：</para>
        /// </summary>
        protected override void Pack(IConnection connect)
        {
            DpmLog.Trace.Info(ResourceMessages.GetMessageFromResource(ResourceMessages.ENTER));

            // 対象グループID
            string targetID = ((GetDirectGrpOfCMPGrpCommand)this.Command).SendGroupId;

            // The lock spans header, group ID and frame end so the request frame is written
            // without interleaving.
            lock (connect)
            {
                // The header is written before SendGroupId is parsed below. int.Parse throws for
                // null, empty, non-numeric or out-of-range text.
                base.Pack(connect);

                // 対象グループID
                connect.WriteInt(int.Parse(targetID));
                // The ID is logged as the original string, not as the parsed integer.
                DpmLog.Trace.Info(string.Format(ResourceMessages.GetMessageFromResource(ResourceMessages.GROUPID), targetID));

                // フレーム終了
                connect.WriteSerialEnd();
            }

            DpmLog.Trace.Info(ResourceMessages.GetMessageFromResource(ResourceMessages.LEAVE));
        }

        /// <summary>
        /// <para>処理名      ：パケット受信プロトコル解析処理。</para>
        /// <para>クラス名    ：GetDirectGrpOfCMPGrpProcessor。</para>
        /// <para>関数名    ：UnPack。</para>
        /// <para>引数1      ：（I）IConnection。</para>
        /// <para>返信値      ：void。</para>
        /// <para>作成日付    ：2008.04.24。</para>
        /// <para>更新日付    ：</para>
        /// </summary>
        protected override bool UnPack(IConnection connect)
        {
            DpmLog.Trace.Info(ResourceMessages.GetMessageFromResource(ResourceMessages.ENTER));

            bool reciveFlg = false;

            // The count stays zero when the base class rejects the reply, and the loop is then
            // never reached.
            int directGroupCount = 0;
            lock (connect)
            {
                reciveFlg = base.UnPack(connect);

                directGroupCount = 0;
                // The list is replaced only inside this branch, so a rejected reply leaves
                // RecDirectGroupList as it was.
                if (reciveFlg)
                {
                    // グループ数を受信し、グループ情報を解析して保持する
                    directGroupCount = connect.ReadPositiveInt();
                    DpmLog.Trace.Debug(string.Format(ResourceMessages.GetMessageFromResource(ResourceMessages.GROUPCOUNT), directGroupCount));

                    ((GetDirectGrpOfCMPGrpCommand)this.Command).RecDirectGroupList = new List<IGroupInfo>();
                    // One iteration per group. Each iteration reads exactly one ID, one name and
                    // four integers, so a count of 2 consumes two such blocks.
                    for (int index = 0; index < directGroupCount; index++)
                    {
                        // グループインタフェースを生成する
                        IGroupInfo getGroupInfo = (IGroupInfo)ResourceFactory.CreateObject(typeof(IGroupInfo));

                        // グループ情報
                        getGroupInfo.Id = connect.ReadInt().ToString();
                        // Group IDs arrive as integers and are stored as their decimal string
                        // form.
                        getGroupInfo.Name = connect.ReadString(this.Command.IsOldApi);
                        // ParentGroupName is filled from the ID this command sent, because the
                        // reply carries no parent field for these entries.
                        getGroupInfo.ParentGroupName = ((GetDirectGrpOfCMPGrpCommand)this.Command).SendGroupId;
                        // The four counts arrive in a fixed order: DirectSubGrpCount,
                        // AllSubGrpCount, DirectCMPCount and AllCMPCount.
                        getGroupInfo.DirectSubGrpCount = connect.ReadInt();
                        getGroupInfo.AllSubGrpCount = connect.ReadInt();
                        getGroupInfo.DirectCMPCount = connect.ReadInt();
                        getGroupInfo.AllCMPCount = connect.ReadInt();

                        ((GetDirectGrpOfCMPGrpCommand)this.Command).RecDirectGroupList.Add(getGroupInfo);
                    }
                }
            }

            DpmLog.Trace.Info(ResourceMessages.GetMessageFromResource(ResourceMessages.LEAVE));
            // True when the header was accepted and all groups were read.
            return reciveFlg;
        }
        #endregion
        #endregion
    }
}
