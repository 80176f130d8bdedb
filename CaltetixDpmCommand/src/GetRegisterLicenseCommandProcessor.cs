/*
 * Asks the management server for the registered license keys. It reads back each key's name, key
 * text and registration time, plus a license total and a client total. The request carries nothing
 * beyond the common header written by the base Pack. UnPack reads the common reply and, only when
 * that succeeds, reads the counted records followed by the two totals, storing all three results
 * on the command.
 */
using System;
using Caltetix.Dpm.Model;

namespace Caltetix.Dpm.Command
{
    /// <summary>
    ///ライセンスキー登録状況取得コマンドを扱うディスパッチャクラス
    /// </summary>
    public class GetRegisterLicenseCommandProcessor : WinlinuxCommandProcessor
    {
        #region コンストラクタ
        /// <summary>
        /// ライセンスキー登録状況取得コマンドを引数にとるコンストラクタ
        /// </summary>
        /// <param name="getregisterlicense">ライセンスキー登録状況取得コマンド</param>
        public GetRegisterLicenseCommandProcessor(GetRegisterLicenseCommand getregisterlicense)
        {
            Command = getregisterlicense;
        }
        #endregion

        #region メソッド
        /// <summary>
        /// サーバにライセンスキー登録状況取得要求を送ります。
        /// </summary>
        /// <param name="connect">Connectionオブジェクトのインスタンス</param>
        protected override void Pack(Caltetix.Dpm.Communication.IConnection connect)
        {
            DpmLog.Trace.Info(ResourceMessages.GetMessageFromResource(ResourceMessages.ENTER));
            lock (connect)
            {
                // 共通リクエスト送信処理
                base.Pack(connect);
                // There are no command-specific fields; the request is the common header alone.
                connect.WriteSerialEnd();
            }

            DpmLog.Trace.Info(ResourceMessages.GetMessageFromResource(ResourceMessages.LEAVE));
        }

        /// <summary>
        ///  サーバからのライセンスキー登録状況取得応答を受信します。
        /// </summary>
        /// <param name="connect">Connectionオブジェクトのインスタンス</param>
        /// <returns>処理結果</returns>
        protected override bool UnPack(Caltetix.Dpm.Communication.IConnection connect)
        {
            DpmLog.Trace.Info(ResourceMessages.GetMessageFromResource(ResourceMessages.ENTER));

            bool retflag = false;
            lock (connect)
            {
                // 共通レスポンス受信処理
                retflag = base.UnPack(connect);
                // If the common reply fails, none of RecLicenseInfo, LicenseCount or ComputerCount
                // is set.
                if (retflag)
                {
                    // 件数
                    int registerCount = connect.ReadPositiveInt();
                    DpmLog.Trace.Debug(String.Format(ResourceMessages.GetMessageFromResource(ResourceMessages.COUNT), registerCount));
                    // 配列宣言	
                    LicenseInfo[] licenseInfo = new LicenseInfo[registerCount];

                    DpmLog.Trace.Info(ResourceMessages.GetMessageFromResource(ResourceMessages.RECEIVEBEGIN));
                    // Each record is three strings: name, key and registration time. The time is
                    // kept as the string the server sent and is not parsed.
                    for (int i = 0; i < licenseInfo.Length; i++)
                    {
                        // 配列インスタンス生成
                        licenseInfo[i] = new LicenseInfo();
                        // ライセンス名										
                        licenseInfo[i].LicenseName = connect.ReadString(this.Command.IsOldApi);
                        // ライセンスキー
                        licenseInfo[i].LicenseKey = connect.ReadString(this.Command.IsOldApi);
                        // 登録日時
                        licenseInfo[i].RegistDaytime = connect.ReadString(this.Command.IsOldApi);
                    }
                    // ライセンス数
                    ((Command as GetRegisterLicenseCommand)).LicenseCount = connect.ReadInt();
                    // クライアント数
                    ((Command as GetRegisterLicenseCommand)).ComputerCount = connect.ReadInt();
                    // The license total and the client total are read after the loop because the
                    // server sends them after the last record. Reading them earlier would consume
                    // record fields instead.
                    DpmLog.Trace.Info(ResourceMessages.GetMessageFromResource(ResourceMessages.RECEIVEEND));

                    // ライセンスキー登録状況配列
                    (Command as GetRegisterLicenseCommand).RecLicenseInfo = licenseInfo;
                }
            }

            DpmLog.Trace.Info(ResourceMessages.GetMessageFromResource(ResourceMessages.LEAVE));

            // The result is the base reply check alone.
            return retflag;
        }
        #endregion
    }
}
