/*
 * Reads the download settings: the package server list, which server is in use, the automatic
 * download schedule and the proxy. Pack sends no parameters, only a zero payload size after the
 * header. UnPack builds a DownloadSettingInfo field by field in stream order. It stores the result
 * as RecDownloadSettingInfo only when the base class accepts the reply header.
 */
namespace Caltetix.Dpm.Command
{
    using Caltetix.Dpm.Communication;
    using Caltetix.Dpm.Model;

    /// <summary>
    ///  <para>処理名      ：ダウンロード設定の取得処理コマンド実行クラス。</para>
    ///  <para>クラス名    ：GetDownloadOptionCommandProcessor。</para>
    ///  <para>バージョン  ：6.0.0.0。</para>
    ///  <para>作成日付    ：2007.08.23。</para>
    ///  <para>更新日付    ：</para>
    /// </summary>
    public class GetDownloadOptionCommandProcessor : WinlinuxCommandProcessor
    {
        /// <summary>
        /// <para>処理名      ：コンストラクタ。</para>
        /// <para>クラス名    ：GetDownloadOptionCommandProcessor。</para>
        /// <para>関数名    ：GetDownloadOptionCommandProcessor。</para>
        /// <para>引数1      ：（I）GetDownloadOptionCommand。</para>
        /// <para>返信値      ：void。</para>
        /// <para>作成日付    ：2007.08.23。</para>
        /// <para>更新日付    ：20160408 GetDownloadOptionCommand -> GetDownloadOptionCommandProcessor</para>
        /// </summary>
        public GetDownloadOptionCommandProcessor(GetDownloadOptionCommand command)
        {
            // コマンドを保持する
            this.Command = command;
        }

        #region ::WinlinuxCommandProcessorオーバーライド メソッド

        /// <summary>
        /// <para>処理名      ：パケット送信プロトコル作成処理。</para>
        /// <para>クラス名    ：GetDownloadOptionCommandProcessor。</para>
        /// <para>関数名    ：Pack。</para>
        /// <para>引数1      ：（I）IConnection。</para>
        /// <para>返信値      ：void。</para>
        /// <para>作成日付    ：2007.08.23。</para>
        /// <para>更新日付    ：</para>
        /// </summary>
        protected override void Pack(IConnection connect)
        {
            DpmLog.Trace.Info(ResourceMessages.GetMessageFromResource(ResourceMessages.ENTER));

            // The lock keeps the header, the zero size and the frame end together on the
            // connection.
            lock (connect)
            {
                base.Pack(connect);

                // フレーム内情報の格納先サイズ
                connect.WriteInt(0);

                // フレーム終了
                connect.WriteSerialEnd();
            }

            DpmLog.Trace.Info(ResourceMessages.GetMessageFromResource(ResourceMessages.LEAVE));
        }

        /// <summary>
        /// パケット受信プロトコル解析処理。
        /// </summary>
        /// <param name="connect">接続情報を表す<see cref="IConnection"/>オブジェクト</param>
        /// <returns>プロトコル受信に成功した場合は True を、失敗した場合はFalseを返す</returns>
        protected override bool UnPack(IConnection connect)
        {
            DpmLog.Trace.Info(ResourceMessages.GetMessageFromResource(ResourceMessages.ENTER));

            bool reciveFlg = false;

            // Declared without a value because it is only used inside the success branch, where it
            // is assigned first.
            int packageServerCount;

            lock (connect)
            {
                reciveFlg = base.UnPack(connect);

                if (reciveFlg)
                {
                    // The server count sizes the array below. A count of zero gives an empty list,
                    // and the global fields follow at once.
                    packageServerCount = connect.ReadPositiveInt();
                    DpmLog.Trace.Debug(string.Format(ResourceMessages.GetMessageFromResource(ResourceMessages.COUNT), packageServerCount));

                    DownloadSettingInfo info = new DownloadSettingInfo();
                    PackageServer[] list = new PackageServer[packageServerCount];
                    // The array is attached to info before it is filled. The loop writes into this
                    // same array, so info sees every entry.
                    info.PackageServerList = list;
                    // weekday holds the value of info.Weekday taken here. It is what
                    // ObjectReceiveProtocol receives into below, and it is not assigned back to
                    // info.
                    WeekDay weekday = info.Weekday;

                    DpmLog.Trace.Info(string.Format(ResourceMessages.GetMessageFromResource(ResourceMessages.PACKAGESERVERCOUNT), packageServerCount));
                    DpmLog.Trace.Info(ResourceMessages.GetMessageFromResource(ResourceMessages.RECEIVEBEGIN));

                    // Each server block is ten fields in fixed order: URL, port, server ID,
                    // authorize flag, user, password, auto-download flag, proxy flag, last
                    // download time and last result code.
                    for (int i = 0; i < packageServerCount; i++)
                    {
                        PackageServer stru = new PackageServer();

                        // パッケージサーバの情報
                        stru.ServerURL = connect.ReadString(this.Command.IsOldApi);
                        DpmLog.Trace.Info(string.Format(ResourceMessages.GetMessageFromResource(ResourceMessages.PACKAGESERVERURL), stru.ServerURL));
                        stru.Port = connect.ReadInt();
                        DpmLog.Trace.Info(string.Format(ResourceMessages.GetMessageFromResource(ResourceMessages.SERVERPORT), stru.Port));
                        stru.ServerID = connect.ReadString(this.Command.IsOldApi);
                        stru.Authorize = connect.ReadBoolean();
                        stru.User = connect.ReadString(this.Command.IsOldApi);
                        stru.Password = connect.ReadString(this.Command.IsOldApi);
                        stru.AutoDownload = connect.ReadBoolean();
                        stru.UseProxy = connect.ReadBoolean();
                        stru.LastDownloadTime = connect.ReadString(this.Command.IsOldApi);
                        stru.LastDownloadResult = connect.ReadInt();
                        // Entry i goes to index i, so the list keeps the server's order.
                        list[i] = stru;
                    }

                    DpmLog.Trace.Info(ResourceMessages.GetMessageFromResource(ResourceMessages.RECEIVEEND));

                    // After the server blocks come the global fields: UsedServerId, AutoDownload,
                    // Frequency, the weekday sublayer, Time, ProxyIP and ProxyPort.
                    info.UsedServerId = connect.ReadString(this.Command.IsOldApi);
                    DpmLog.Trace.Info(string.Format(ResourceMessages.GetMessageFromResource(ResourceMessages.PACKAGESERVERID), info.UsedServerId));
                    info.AutoDownload = connect.ReadBoolean();
                    info.Frequency = connect.ReadString(this.Command.IsOldApi);

                    // 曜日サブレイヤーのデータを受信
                    WinlinuxObjectBaseProtocol.ObjectReceiveProtocol(weekday, connect, this.Command);

                    // Time is read only after the weekday sublayer, which must consume exactly its
                    // own fields for this read to line up.
                    info.Time = connect.ReadInt();
                    info.ProxyIP = connect.ReadString(this.Command.IsOldApi);
                    info.ProxyPort = connect.ReadInt();

                    // コマンドを保持する
                    ((GetDownloadOptionCommand)this.Command).RecDownloadSettingInfo = info;
                }
            }

            DpmLog.Trace.Info(ResourceMessages.GetMessageFromResource(ResourceMessages.LEAVE));
            // The settings object is stored only when this is true.
            return reciveFlg;
        }

        #endregion
    }
}
