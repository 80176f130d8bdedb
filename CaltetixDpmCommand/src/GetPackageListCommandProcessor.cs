/*
 * Asks the management server for the packages that match an OS ID and a language ID, and reads the
 * reply into a PackageInfo array on the command. Pack writes the common header through the base
 * class, then the operation code 2, the OS ID and the language ID. UnPack reads the common reply
 * and, only when it succeeds, a counted list of package records. Each method holds the
 * connection's lock throughout, so the fields of one request or reply are not interleaved with
 * those of another.
 */
using System;
using Caltetix.Dpm.Model;

namespace Caltetix.Dpm.Command
{
    /// <summary>
    ///パッケージリスト取得コマンドを扱うディスパッチャクラス
    /// </summary>
    public class GetPackageListCommandProcessor : WinlinuxCommandProcessor
    {
        #region コンストラクタ
        /// <summary>
        /// パッケージリスト取得コマンドを引数にとるコンストラクタ
        /// </summary>
        /// <param name="command">パッケージリスト取得コマンド</param>
        public GetPackageListCommandProcessor(GetPackageListCommand command)
        {
            Command = command;
        }
        #endregion

        #region メソッド
        /// <summary>
        /// サーバにパッケージリスト取得要求を送ります。
        /// </summary>
        /// <param name="connect">Connectionオブジェクトのインスタンス</param>
        protected override void Pack(Caltetix.Dpm.Communication.IConnection connect)
        {
            DpmLog.Trace.Info(ResourceMessages.GetMessageFromResource(ResourceMessages.ENTER));

            // 入力パラメータチェック
            if ((string.IsNullOrEmpty((Command as GetPackageListCommand).SendOSID)) || (string.IsNullOrEmpty((Command as GetPackageListCommand).SendLanguageID)))
            {
                // A null or empty value in either ID is reported with one shared warning message.
                CheckParamWarnLog(ResourceMessages.OSIDORLANGUAGEID_NULLOREMPTY);
            }

            // Field order is fixed after the header: the int 2, the OS ID, then the language ID.
            // The server reads them by position.
            lock (connect)
            {
                // 共通リクエスト送信処理
                base.Pack(connect);
                //送信データ：02（パッケージリスト取得）
                connect.WriteInt(2);
                //送信データ：OSID（文字列）
                connect.WriteString((Command as GetPackageListCommand).SendOSID, this.Command.IsOldApi);
                // ログ用
                DpmLog.Trace.Info(String.Format(ResourceMessages.GetMessageFromResource(ResourceMessages.OSID), (Command as GetPackageListCommand).SendOSID));
                //送信データ：LanguageID（文字列）
                connect.WriteString((Command as GetPackageListCommand).SendLanguageID, this.Command.IsOldApi);
                // ログ用
                DpmLog.Trace.Info(String.Format(ResourceMessages.GetMessageFromResource(ResourceMessages.LANGUAGEID), (Command as GetPackageListCommand).SendLanguageID));
                // Called only after the header, the code and both ID strings have been written.
                connect.WriteSerialEnd();
            }


            DpmLog.Trace.Info(ResourceMessages.GetMessageFromResource(ResourceMessages.LEAVE));
        }

        /// <summary>
        ///  サーバからのパッケージリストを受信します。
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
                // On failure no records are read and RecPakcages is not assigned.
                if (ret)
                {
                    // 件数：パッケージ情報件数（文字列）
                    int packageCount = connect.ReadPositiveInt();
                    DpmLog.Trace.Debug(String.Format(ResourceMessages.GetMessageFromResource(ResourceMessages.PACKAGECOUNT), packageCount));

                    // パッケージ情報配列のメモリ確保
                    PackageInfo[] packageInfoFull = new PackageInfo[packageCount];

                    // パッケージ情報を作成		
                    DpmLog.Trace.Info(ResourceMessages.GetMessageFromResource(ResourceMessages.RECEIVEBEGIN));
                    // Each package is five fields in order: ID, display name, kind as an int,
                    // rollback level as an int, and custom parameter. A count of 0 gives an empty
                    // array.
                    for (int i = 0; i < packageCount; i++)
                    {
                        packageInfoFull[i] = new PackageInfo();
                        // パッケージID
                        packageInfoFull[i].PackageID = connect.ReadString(this.Command.IsOldApi);
                        DpmLog.Trace.Info(String.Format(ResourceMessages.GetMessageFromResource(ResourceMessages.PACKAGEID), packageInfoFull[i].PackageID));
                        // パッケージ表示名
                        packageInfoFull[i].PackageDesc = connect.ReadString(this.Command.IsOldApi);
                        // パッケージ種別
                        packageInfoFull[i].Type = (PackageKind)DataAccessHelper.ReadEnum(typeof(PackageKind), connect.ReadInt());
                        // The kind is converted by ReadEnum without a default argument, whereas
                        // the level read next passes PackageLevel.None as a third argument.
                        DpmLog.Trace.Info(String.Format(ResourceMessages.GetMessageFromResource(ResourceMessages.PACKAGETYPE), packageInfoFull[i].Type));
                        // ロールバック種別
                        packageInfoFull[i].Level = (PackageLevel)DataAccessHelper.ReadEnum(typeof(PackageLevel), connect.ReadInt(), PackageLevel.None);
                        // アプリケーションパラメータ
                        packageInfoFull[i].CustomParameter = connect.ReadString(this.Command.IsOldApi);
                    }
                    // Only after all records have been read is the array assigned to the command.
                    DpmLog.Trace.Info(ResourceMessages.GetMessageFromResource(ResourceMessages.RECEIVEEND));

                    (Command as GetPackageListCommand).RecPakcages = packageInfoFull;
                }
            }

            DpmLog.Trace.Info(ResourceMessages.GetMessageFromResource(ResourceMessages.LEAVE));
            return ret;
        }
        #endregion
    }
}
