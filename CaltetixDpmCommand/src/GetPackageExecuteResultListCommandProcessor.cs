/*
 * Requests one page of package execution results and stores it as a PackageExeResultListInfo on
 * GetPackageExecuteResultListCommand.RecPakcages. Pack sends five integers (action type, sort key,
 * requested items, begin number, package type), then four strings (package name, MAC, start time,
 * end time), logging each after writing it, then the end serial. UnPack reads a total count and a
 * count of records returned, then that many records of nine fields each. All writes and reads run
 * under a lock on the connection, so other code locking it cannot interleave.
 */
using System;
using Caltetix.Dpm.Model;
using Caltetix.Dpm.Communication;

namespace Caltetix.Dpm.Command
{
    /// <summary>
    /// パッケージ実行結果リスト情報取得処理プロトコル
    /// </summary>
    public class GetPackageExecuteResultListCommandProcessor : WinlinuxCommandProcessor
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="command"></param>
        public GetPackageExecuteResultListCommandProcessor(GetPackageExecuteResultListCommand command)
        {
            Command = command;
        }

        /// <summary>
        /// 送信データパック
        /// </summary>
        /// <param name="connect"></param>
        protected override void Pack(IConnection connect)
        {
            // 開始
            DpmLog.Trace.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.ENTER));

            // connectオプジェクトの排他制御
            lock (connect)
            {
                // プロトコルをパックする
                base.Pack(connect);

                // 実施種別
                connect.WriteInt((Command as GetPackageExecuteResultListCommand).SendActionType);
                // The five integers go out untagged, so their order is the only thing that tells
                // them apart; moving one write changes what each value means.
                DpmLog.Trace.Info(string.Format(ResourceMessages.GetMessageFromResource(ResourceMessages.ACTIONTYPE), (Command as GetPackageExecuteResultListCommand).SendActionType.ToString()));

                // ソート条件
                connect.WriteInt((Command as GetPackageExecuteResultListCommand).SendSortKey);
                DpmLog.Trace.Info(string.Format(ResourceMessages.GetMessageFromResource(ResourceMessages.SORTKEY), (Command as GetPackageExecuteResultListCommand).SendSortKey.ToString()));

                // 要求項目
                connect.WriteInt((Command as GetPackageExecuteResultListCommand).SendRequestItems);
                DpmLog.Trace.Info(string.Format(ResourceMessages.GetMessageFromResource(ResourceMessages.REQUESTITEMS), (Command as GetPackageExecuteResultListCommand).SendRequestItems.ToString()));

                // 開始番号
                connect.WriteInt((Command as GetPackageExecuteResultListCommand).SendBeginNum);
                DpmLog.Trace.Info(string.Format(ResourceMessages.GetMessageFromResource(ResourceMessages.BEGINNUMBER), (Command as GetPackageExecuteResultListCommand).SendBeginNum.ToString()));

                // パッケージ種別
                connect.WriteInt((Command as GetPackageExecuteResultListCommand).SendPackageType);
                DpmLog.Trace.Info(string.Format(ResourceMessages.GetMessageFromResource(ResourceMessages.PACKAGETYPE), (Command as GetPackageExecuteResultListCommand).SendPackageType.ToString()));

                // パッケージ名
                connect.WriteString((Command as GetPackageExecuteResultListCommand).SendPackageName, this.Command.IsOldApi);
                // ToString is called on SendPackageName, SendStartTime and SendEndTime for
                // logging, so those must be non-null, while SendMACAddress is passed to Format as
                // it is. Each string write passes the command's IsOldApi flag.
                DpmLog.Trace.Info(string.Format(ResourceMessages.GetMessageFromResource(ResourceMessages.PACKAGENAME), (Command as GetPackageExecuteResultListCommand).SendPackageName.ToString()));

                // MAC
                connect.WriteString((Command as GetPackageExecuteResultListCommand).SendMACAddress, this.Command.IsOldApi);
                DpmLog.Trace.Info(string.Format(ResourceMessages.GetMessageFromResource(ResourceMessages.MAC), (Command as GetPackageExecuteResultListCommand).SendMACAddress));

                // 開始日時
                connect.WriteString((Command as GetPackageExecuteResultListCommand).SendStartTime, this.Command.IsOldApi);
                DpmLog.Trace.Info(string.Format(ResourceMessages.GetMessageFromResource(ResourceMessages.STARTTIME), (Command as GetPackageExecuteResultListCommand).SendStartTime.ToString()));

                // 最終日時
                connect.WriteString((Command as GetPackageExecuteResultListCommand).SendEndTime, this.Command.IsOldApi);
                DpmLog.Trace.Info(string.Format(ResourceMessages.GetMessageFromResource(ResourceMessages.ENDTIME), (Command as GetPackageExecuteResultListCommand).SendEndTime.ToString()));

                // 送信終了を示すシリアルをパックする
                connect.WriteSerialEnd();

            }

            // 終了
            DpmLog.Trace.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.LEAVE));
        }

        /// <summary>
        /// 受信データアンパック
        /// </summary>
        /// <param name="connect"></param>
        /// <returns></returns>
        protected override bool UnPack(IConnection connect)
        {
            // 開始
            DpmLog.Trace.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.ENTER));

            var res = false;

            lock (connect)
            {
                // プロトコルをアンパックする
                res = base.UnPack(connect);

                // On base failure, nothing more is read and RecPakcages keeps its previous value.
                if (res == true)
                {
                    var pakcageInfo = new PackageExeResultListInfo();

                    // 全体個数
                    pakcageInfo.TotalCount = connect.ReadPositiveInt();
                    // TotalCount is only stored and logged; it does not limit the loop.
                    DpmLog.Trace.Info(string.Format(ResourceMessages.GetMessageFromResource(ResourceMessages.PACKAGECOUNT), pakcageInfo.TotalCount));
                    DpmLog.Trace.Info(ResourceMessages.GetMessageFromResource(ResourceMessages.RECEIVEBEGIN));

                    // 返送数 
                    var returnCount = connect.ReadPositiveInt();
                    // returnCount alone drives the loop. For example, with a TotalCount of 250 and
                    // a returnCount of 100, exactly 100 records are read and TotalCount stays 250
                    // in the result. A returnCount of 0 adds nothing to PackageInfoList. Both
                    // counts are logged with the same PACKAGECOUNT message.
                    DpmLog.Trace.Info(string.Format(ResourceMessages.GetMessageFromResource(ResourceMessages.PACKAGECOUNT), returnCount));

                    // パッケージの詳細
                    for (var i = 0; i < returnCount; i++)
                    {
                        // Each record is read in a fixed order: index, client ID, machine name,
                        // package type, package name, scenario name, MAC, execute time and status.
                        // A single read out of place would misalign every record after it.
                        var packageExeResult = new PackageExecuteResult();

                        // パッケージ番号
                        packageExeResult.IndexNo = connect.ReadPositiveInt();
                        DpmLog.Trace.Info(string.Format(ResourceMessages.GetMessageFromResource(ResourceMessages.PACKAGEINDEX), packageExeResult.IndexNo));

                        //クライアントコンピュータID
                        packageExeResult.ClientID = connect.ReadPositiveInt();
                        DpmLog.Trace.Info(string.Format(ResourceMessages.GetMessageFromResource(ResourceMessages.PACKAGECLIENTID), packageExeResult.ClientID));

                        // クライアントコンピュータ名
                        packageExeResult.MachineName = connect.ReadString(this.Command.IsOldApi);
                        DpmLog.Trace.Info(string.Format(ResourceMessages.GetMessageFromResource(ResourceMessages.MACHINENAME), packageExeResult.MachineName));

                        // パッケージ種別
                        packageExeResult.PackageType = (PackageCreateKind)connect.ReadPositiveInt();
                        // The int-to-PackageCreateKind cast just above does not check the value,
                        // so a number with no named member is kept as is and logged as that
                        // number.
                        DpmLog.Trace.Info(string.Format(ResourceMessages.GetMessageFromResource(ResourceMessages.PACKAGETYPE), packageExeResult.PackageType));

                        // パッケージ名
                        packageExeResult.PackageName = connect.ReadString(this.Command.IsOldApi);
                        DpmLog.Trace.Info(string.Format(ResourceMessages.GetMessageFromResource(ResourceMessages.PACKAGENAME), packageExeResult.PackageName));

                        // シナリオ名
                        packageExeResult.ScenarioName = connect.ReadString(this.Command.IsOldApi);
                        // Replace removes every occurrence of ".snr", not only a trailing one, so
                        // "daily.snr" becomes "daily". The cleaned name is the one logged and
                        // stored.
                        packageExeResult.ScenarioName = packageExeResult.ScenarioName.Replace(".snr", string.Empty);
                        DpmLog.Trace.Info(string.Format(ResourceMessages.GetMessageFromResource(ResourceMessages.SCENARIONAME), packageExeResult.ScenarioName));

                        // MACアドレス
                        packageExeResult.MacAddress = connect.ReadString(this.Command.IsOldApi);
                        DpmLog.Trace.Info(string.Format(ResourceMessages.GetMessageFromResource(ResourceMessages.MAC), packageExeResult.MacAddress));

                        // 実行日時
                        packageExeResult.ExecuteTime = connect.ReadString(this.Command.IsOldApi);
                        // ExecuteTime and ExecuteStatus stay as the strings received; nothing here
                        // parses them.
                        DpmLog.Trace.Info(string.Format(ResourceMessages.GetMessageFromResource(ResourceMessages.EXECUTETIME), packageExeResult.ExecuteTime));

                        // 結果
                        packageExeResult.ExecuteStatus = connect.ReadString(this.Command.IsOldApi);
                        DpmLog.Trace.Info(string.Format(ResourceMessages.GetMessageFromResource(ResourceMessages.EXECUTESTATUS), packageExeResult.ExecuteStatus));

                        // リストに格納
                        pakcageInfo.PackageInfoList.Add(packageExeResult);

                    }
                    // The result object is assigned only after every record has been read, so a
                    // call that stops partway through the loop never stores a partly filled list.
                    DpmLog.Trace.Info(ResourceMessages.GetMessageFromResource(ResourceMessages.RECEIVEEND));

                    // パッケージ情報取得結果を格納する
                    (Command as GetPackageExecuteResultListCommand).RecPakcages = pakcageInfo;
                }

            }

            // 終了
            DpmLog.Trace.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.LEAVE));
            // res is the base result; the record reads do not change it.
            return res;
        }
    }
}
