/*
 * Builds the request that asks the management server for one package's install status on each
 * client, and reads the reply into a PackageClientList on the command. Pack writes the common
 * header through the base class, then an operation code, the package ID, the search mode and the
 * screen items. For sort and page-change requests it then adds the extra sort and paging values.
 * UnPack reads the common reply first and, only if that succeeds, reads five status totals
 * followed by a counted list of per-client records. Both methods hold the connection's lock for
 * their whole run, so each request and each reply moves as one unbroken sequence of fields.
 */
using System;
using Caltetix.Dpm.Model;

namespace Caltetix.Dpm.Command
{
    /// <summary>
    ///パッケージのクライアントインストール状態を取得するコマンドを扱うディスパッチャクラス
    /// </summary>
    public class GetPackageInstallStatusCommandProcessor : WinlinuxCommandProcessor
    {
        #region 定数

        // 先頭ページ
        private const int FIRSTPAGE = 0;
        // 検索
        private const int SEARCH = 1;
        // ソート
        private const int SORT = 2;
        // 変更ページ
        private const int CHANGE_PAGE = 3;
        // コンピュータ追加
        private const int ADD_COMPUTER = 4;
        // エクスポート
        private const int EXPORT = 5;

        #endregion

        #region コンストラクタ

        /// <summary>
        /// パッケージのクライアントインストール状態を取得するコマンドを引数にとるコンストラクタ
        /// </summary>
        /// <param name="command">パッケージのクライアントインストール状態を取得するコマンド</param>
        public GetPackageInstallStatusCommandProcessor(GetPackageInstallStatusCommand command)
        {
            Command = command;
        }

        #endregion

        #region メソッド

        /// <summary>
        /// パッケージのクライアントインストール状態の取得要求を送信します。
        /// </summary>
        /// <param name="connect">Connectionオブジェクトのインスタンス</param>
        protected override void Pack(Caltetix.Dpm.Communication.IConnection connect)
        {
            DpmLog.Trace.Info(ResourceMessages.GetMessageFromResource(ResourceMessages.ENTER));

            // 入力パラメータチェック
            if ((string.IsNullOrEmpty((Command as GetPackageInstallStatusCommand).SendPackageID)))
            {
                // A null or empty package ID is reported through CheckParamWarnLog before anything
                // is written to the connection.
                CheckParamWarnLog(ResourceMessages.PACKAGEIDID_NULLOREMPTY);
            }

            // SendType is read once, so the operation code, the search mode string and the
            // trailing fields below all follow the same value.
            int sendType;
            // Locking the connection stops another processor that locks the same connection from
            // writing its own fields between the header and this request's fields.
            lock (connect)
            {
                // 共通リクエスト送信処理
                base.Pack(connect);
                // 送信データ：03（パッケージのクライアントインストール状態の取得要求）or 04（ソート）or
                //             05（変更ページ）

                sendType = (Command as GetPackageInstallStatusCommand).SendType;

                // Maps the search mode to the operation code. SORT (2) sends 4 and CHANGE_PAGE (3)
                // sends 5. Every other mode, including FIRSTPAGE, SEARCH, ADD_COMPUTER and EXPORT,
                // sends 3.
                switch (sendType)
                {
                    case SORT:
                        connect.WriteInt(4);
                        break;
                    case CHANGE_PAGE:
                        connect.WriteInt(5);
                        break;
                    default:
                        connect.WriteInt(3);
                        break;
                }

                // 送信データ：パッケージID（文字列）
                connect.WriteString((Command as GetPackageInstallStatusCommand).SendPackageID,this.Command.IsOldApi);
                // ログ用
                DpmLog.Trace.Info(String.Format(ResourceMessages.GetMessageFromResource(ResourceMessages.PACKAGESERVERID), (Command as GetPackageInstallStatusCommand).SendPackageID));
                // 送信データ：検索モード（文字列）
                connect.WriteString(sendType.ToString(),this.Command.IsOldApi);
                // 送信データ：画面項目（文字列）
                connect.WriteString((Command as GetPackageInstallStatusCommand).SendItems.ToString(), this.Command.IsOldApi);
                // The trailing fields depend on the mode, so the server must read them by the same
                // rule. SORT adds only the sort key, CHANGE_PAGE adds the begin offset and then
                // the sort key, and other modes add nothing. For example, SendType 3 writes the
                // int 5, then the string "3", the screen items, SendBegin and SendSortKey.
                switch (sendType)
                {
                    case SORT:
                        //送信データ：ソートキー
                        connect.WriteString((Command as GetPackageInstallStatusCommand).SendSortKey.ToString(), this.Command.IsOldApi);
                        break;

                    case CHANGE_PAGE:
                        //送信データ：先頭件数
                        connect.WriteString((Command as GetPackageInstallStatusCommand).SendBegin.ToString(),this.Command.IsOldApi);
                        //送信データ：ソートキー
                        connect.WriteString((Command as GetPackageInstallStatusCommand).SendSortKey.ToString(),this.Command.IsOldApi);
                        break;
                }
                // Called only after every mode-specific field has been written.
                connect.WriteSerialEnd();
            }

            DpmLog.Trace.Info(ResourceMessages.GetMessageFromResource(ResourceMessages.LEAVE));
        }

        /// <summary>
        ///  パッケージのクライアントインストール状態の取得応答を受信します。
        /// </summary>
        /// <param name="connect">Connectionオブジェクトのインスタンス</param>
        /// <returns>処理結果</returns>
        protected override bool UnPack(Caltetix.Dpm.Communication.IConnection connect)
        {
            DpmLog.Trace.Info(ResourceMessages.GetMessageFromResource(ResourceMessages.ENTER));

            bool ret = false;
            lock (connect)
            {
                // 共通レスポンス受信処理
                ret = base.UnPack(connect);
                // When the common reply reports failure, nothing more is read,
                // RecPackageClientList is not assigned, and false is returned.
                if (ret)
                {
                    PackageClientList list = new PackageClientList();
                    // The five totals arrive in a fixed order: all clients, installed, not
                    // installed, unknown, not applicable. Nothing labels them, so reading them in
                    // another order would shift every value.
                    PackageStatus status = new PackageStatus();
                    //全クライアント数
                    status.AllComputer = connect.ReadInt();
                    //インストール済み台数
                    status.InstalledCount = connect.ReadInt();
                    //未インストール台数
                    status.NotInstalledCount = connect.ReadInt();
                    //不明台数
                    status.UnKnownCount = connect.ReadInt();
                    //対象外台数
                    status.NotFitCount = connect.ReadInt();
                    list.Status = status;
                    
                    // 件数：パッケージインストール状態情報件数（文字列）
                    int count = connect.ReadPositiveInt();
                    DpmLog.Trace.Debug(String.Format(ResourceMessages.GetMessageFromResource(ResourceMessages.COUNT), count));

                    // パッケージインストール状態情報配列のメモリ確保
                    PackageClientInfo[] packageInstallStatus = new PackageClientInfo[count];

                    // パッケージインストール状態情報を作成		
                    DpmLog.Trace.Info(ResourceMessages.GetMessageFromResource(ResourceMessages.RECEIVEBEGIN));
                    // Each record is six fields in this order: group ID as an int, group name, MAC
                    // address, computer name, FQDN, and install state as an int. A count of 0
                    // leaves an empty array, not null.
                    for (int i = 0; i < count; i++)
                    {
                        packageInstallStatus[i] = new PackageClientInfo();
                        //グループID
                        packageInstallStatus[i].GroupID = connect.ReadInt();
                        //グループ名
                        packageInstallStatus[i].GroupName = connect.ReadString(this.Command.IsOldApi);
                        // クライアントMACアドレス
                        packageInstallStatus[i].MacAddress = connect.ReadString(this.Command.IsOldApi);
                        DpmLog.Trace.Info(String.Format(ResourceMessages.GetMessageFromResource(ResourceMessages.MAC), packageInstallStatus[i].MacAddress));
                        // コンピュータ名
                        packageInstallStatus[i].ComputerName = connect.ReadString(this.Command.IsOldApi);
                        // FQDN
                        packageInstallStatus[i].HostName = connect.ReadString(this.Command.IsOldApi);
                        // インストール情報
                        packageInstallStatus[i].Installed = (PackageInstalledStatusKind)DataAccessHelper.ReadEnum(typeof(PackageInstalledStatusKind), connect.ReadInt(), PackageInstalledStatusKind.NotTarget);
                        // The install state logged here was converted by
                        // DataAccessHelper.ReadEnum, with PackageInstalledStatusKind.NotTarget
                        // passed as its third argument.
                        DpmLog.Trace.Info(String.Format(ResourceMessages.GetMessageFromResource(ResourceMessages.INSTALLEDSTATUSKIND), packageInstallStatus[i].Installed));
                    }
                    DpmLog.Trace.Info(ResourceMessages.GetMessageFromResource(ResourceMessages.RECEIVEEND));
                    // The array and the totals are stored on the command together, only after
                    // every record has been read.
                    list.PackageClientInfo = packageInstallStatus;
                    (Command as GetPackageInstallStatusCommand).RecPackageClientList = list;
                }
            }

            DpmLog.Trace.Info(ResourceMessages.GetMessageFromResource(ResourceMessages.LEAVE));
            // The result is the base reply check alone; the records add no further success
            // condition.
            return ret;
        }
        #endregion
    }
}
