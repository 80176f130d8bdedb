/*
 * Asks the server for its detail settings and turns the reply into an IDetailSetInfo stored on the
 * command as RecDetailSetInfo. Pack sends no parameters: after the base header it writes only a
 * zero payload size and the frame end. UnPack lets the base class read the reply header first.
 * Only when the base class reports success does it read a fixed sequence: server info, scenario
 * timeouts, Wake-on-LAN values, DHCP options, and then the automatic OS deployment settings. Every
 * field is read by position from the same stream, so the read order must match the server's write
 * order exactly.
 */
namespace Caltetix.Dpm.Command
{
    using System.Collections.Generic;
    using Caltetix.Dpm.Communication;
    using Caltetix.Dpm.Model;

    /// <summary>
    ///  <para>処理名      ：詳細設定取得コマンド実行クラス。</para>
    ///  <para>クラス名    ：GetDetailSetCommandProcessor。</para>
    ///  <para>バージョン  ：7.0.0.0。</para>
    ///  <para>作成日付    ：2009.08.04。</para>
    ///  <para>更新日付    ：</para>
    ///  <para>398 3rd Partition BIOSによるDHCP構成対応</para>
    /// </summary>
    public class GetDetailSetCommandProcessor : WinlinuxCommandProcessor
    {
        #region メソッド

        #region public メソッド

        /// <summary>
        /// <para>処理名      ：コンストラクタ。</para>
        /// <para>クラス名    ：GetDetailSetCommandProcessor。</para>
        /// <para>関数名    ：GetDetailSetCommandProcessor。</para>
        /// <para>引数1      ：（I）GetDetailSetCommand。</para>
        /// <para>返信値      ：void。</para>
        /// <para>作成日付    ：2009.08.04。</para>
        /// <para>更新日付    ：</para>
        /// </summary>
        public GetDetailSetCommandProcessor(GetDetailSetCommand command)
        {
            // コマンドを保持する
            this.Command = command;
        }

        #endregion

        #region ::WinlinuxCommandProcessorオーバーライド メソッド

        /// <summary>
        /// <para>処理名      ：パケット送信プロトコル作成処理。</para>
        /// <para>クラス名    ：GetDetailSetCommandProcessor。</para>
        /// <para>関数名    ：Pack。</para>
        /// <para>引数1      ：（I）IConnection。</para>
        /// <para>返信値      ：void。</para>
        /// <para>作成日付    ：2009.08.04。</para>
        /// <para>更新日付    ：2009.09.11。</para>
        /// </summary>
        protected override void Pack(IConnection connect)
        {
            DpmLog.Trace.Info(ResourceMessages.GetMessageFromResource(ResourceMessages.ENTER));
            // Holding the connection lock across the base header and the body keeps another
            // command's writes on the same connection from landing inside this frame.
            lock (connect)
            {
                // The base class writes the common frame header, so it must run before the zero
                // payload size and the frame end.
                base.Pack(connect);

                // フレーム内情報の格納先サイズ
                connect.WriteInt(0);

                // フレーム終了
                connect.WriteSerialEnd();
            }

            DpmLog.Trace.Info(ResourceMessages.GetMessageFromResource(ResourceMessages.LEAVE));
        }

        /// <summary>
        /// <para>処理名      ：パケット受信プロトコル解析処理。</para>
        /// <para>クラス名    ：GetDetailSetCommandProcessor。</para>
        /// <para>関数名    ：UnPack。</para>
        /// <para>引数1      ：（I）IConnection。</para>
        /// <para>返信値      ：void。</para>
        /// <para>作成日付    ：2009.08.04。</para>
        /// <para>更新日付    ：2009.09.11。</para>
        /// <para>398 3rd Partition BIOSによるDHCP構成対応</para>
        /// </summary>
        protected override bool UnPack(IConnection connect)
        {
            // The ENTER and LEAVE trace lines bracket the whole parse, lock included, so a stalled
            // read shows as an ENTER with no LEAVE.
            DpmLog.Trace.Info(ResourceMessages.GetMessageFromResource(ResourceMessages.ENTER));
            // Stays false when the base class rejects the reply. In that case nothing more is read
            // and RecDetailSetInfo keeps whatever value it had before.
            bool reciveFlg = false;

            lock (connect)
            {
                // The base class consumes the reply header and decides whether a body follows. The
                // body reads below depend on it having left the stream at the first payload field.
                reciveFlg = base.UnPack(connect);

                // The whole body parse sits inside this branch, so a failed header leaves the rest
                // of the frame unread.
                if (reciveFlg)
                {
                    // 詳細設定オブジェクトを作成する
                    IDetailSetInfo detailsetinfo = (IDetailSetInfo)ResourceFactory.CreateObject(typeof(IDetailSetInfo));

                    // シナリオのタイムアウト時間
                    ScenarioTimeout scenariotimeout = default(ScenarioTimeout);

                    // WakeOnLan設定
                    WakeOnLanInfo wakeonlaninfo = default(WakeOnLanInfo);

                    // OSの自動配布
                    AutoOSDeployment autoosdeployment = default(AutoOSDeployment);

                    // 詳細設定を保持する
                    ((GetDetailSetCommand)this.Command).RecDetailSetInfo = detailsetinfo;

                    // ライセンス数
                    detailsetinfo.ServerInfo.LicenseCount = connect.ReadInt();

                    // サーバ名
                    detailsetinfo.ServerInfo.ServerName = connect.ReadString(this.Command.IsOldApi);
                    // Only the server name is traced. The IP list and paths that follow are read
                    // without logging.
                    DpmLog.Trace.Info(string.Format(ResourceMessages.GetMessageFromResource(ResourceMessages.SERVERNAME), detailsetinfo.ServerInfo.ServerName));

                    // IPアドレス個数
                    int ipCount = connect.ReadPositiveInt();
                    // The array is sized from the count just read. With a count of zero the array
                    // is empty and the loop below reads no strings.
                    detailsetinfo.ServerInfo.IPAddress = new string[ipCount];

                    // IPアドレスの配列
                    for (int i = 0; i < ipCount; i++)
                    {
                        // Every string read in this method passes the command's IsOldApi flag, so
                        // all strings in one reply are read the same way.
                        detailsetinfo.ServerInfo.IPAddress[i] = connect.ReadString(this.Command.IsOldApi);
                    }

                    // 選択したIPアドレス
                    detailsetinfo.ServerInfo.IPAddressSelect = connect.ReadString(this.Command.IsOldApi);

                    // サブネットマスク
                    detailsetinfo.ServerInfo.SubnetMask = connect.ReadString(this.Command.IsOldApi);

                    // ディスクコピー保存場所
                    detailsetinfo.ServerInfo.PHOFolderPath = connect.ReadString(this.Command.IsOldApi);

                    // Clientサービスを利用する
                    detailsetinfo.ServerInfo.OperateWithClientService = connect.ReadBoolean();

                    // Clientサービスの自動更新
                    detailsetinfo.ServerInfo.AutoUpgrade = connect.ReadBoolean();

                    // バックアップ保存場所
                    detailsetinfo.ServerInfo.BKFolderPath = connect.ReadString(this.Command.IsOldApi);

                    // デフォルトのリモートブートカーネル(IA32)
                    detailsetinfo.ServerInfo.DefaultKernel_IA32 = connect.ReadString(this.Command.IsOldApi);

                    // デフォルトのリモートブートカーネル(Itanium)
                    detailsetinfo.ServerInfo.DefaultKernel_IPF = connect.ReadString(this.Command.IsOldApi);

                    // ネットワーク設定チェック
                    scenariotimeout.HW = connect.ReadInt();

                    // ディスク作成チェック
                    scenariotimeout.MakePartition = connect.ReadInt();

                    // パーティションの初期化チェック
                    scenariotimeout.PartitionFormat = connect.ReadInt();

                    // ダウンロード
                    scenariotimeout.Download = connect.ReadInt();

                    // インストール準備
                    scenariotimeout.PreparationInstall = connect.ReadInt();

                    // テキストモードセットアップ
                    scenariotimeout.SetupTextMode = connect.ReadInt();

                    // Windows の OS セットアップ
                    scenariotimeout.ConvertFileSystem = connect.ReadInt();

                    // グラフィカルモードセットアップ
                    scenariotimeout.Grafical = connect.ReadInt();

                    // サーバ連携購入オプション(Update)
                    scenariotimeout.UpdateSystem = connect.ReadInt();

                    // サーバ連携購入オプション(Hotfix)
                    scenariotimeout.SPHotfix = connect.ReadInt();

                    // アプリケーションインストール
                    scenariotimeout.InstallApplication = connect.ReadInt();

                    // Linuxインストール
                    scenariotimeout.InstallLinux = connect.ReadInt();

                    // マジックパケット送信タイムアウト
                    wakeonlaninfo.MagicPacket = connect.ReadInt();

                    // WakeOnLan送信タイムアウト設定値
                    wakeonlaninfo.WakeOnLan = connect.ReadInt();

                    // リトライ回数
                    wakeonlaninfo.ExecCount = connect.ReadInt();

                    // WakeOnLan設定情報からWakeOnLanを取得する
                    detailsetinfo.WakeOnLanInfo = wakeonlaninfo;

                    // DHCP Serverless構成で構築を行う
                    detailsetinfo.DHCPServerless = connect.ReadBoolean();


                    // These two DHCP flags sit in the stream between the Wake-on-LAN values and
                    // the ErrorStop flag of the scenario timeouts. Moving any of these reads
                    // shifts every later field.
                    bool copyBiosWhenDhcpUnsetting = connect.ReadBoolean();


                    // The boolean is mapped straight onto Place: true gives DHCPPlaceKind.Before
                    // and false gives DHCPPlaceKind.After, so no third value can arise here.
                    if (copyBiosWhenDhcpUnsetting == true)
                    {
                        detailsetinfo.Place = DHCPPlaceKind.Before;
                    }
                    else
                    {
                        detailsetinfo.Place = DHCPPlaceKind.After;
                    }


                    // // 未構成補足：詳細設定のタイムアウト時間の設定 
                    scenariotimeout.ErrorStop = connect.ReadBoolean();

                    // シナリオのタイムアウト時間の取得
                    detailsetinfo.ScenarioTimeout = scenariotimeout;

                    // OSの配布の取得                 
                    autoosdeployment.Enable = connect.ReadBoolean();
                    // The two integers are read in a fixed order, ConcurrencyNumbers and then
                    // WaitingTimeout. Swapping these lines would swap the values without any
                    // error.
                    autoosdeployment.ConcurrencyNumbers = connect.ReadInt();
                    autoosdeployment.WaitingTimeout = connect.ReadInt();
                    autoosdeployment.GroupName = connect.ReadString(this.Command.IsOldApi);
                    autoosdeployment.DeployOSId = connect.ReadString(this.Command.IsOldApi);
                    autoosdeployment.DeployOSName = connect.ReadString(this.Command.IsOldApi);
                    autoosdeployment.ScenarioName = connect.ReadString(this.Command.IsOldApi);
                    autoosdeployment.OSType = connect.ReadString(this.Command.IsOldApi);
                    // C# evaluates arguments left to right. The first string read becomes the
                    // first PasswordStruct argument and the second string becomes the second.
                    autoosdeployment.OSPassword = new PasswordStruct(connect.ReadString(this.Command.IsOldApi), connect.ReadString(this.Command.IsOldApi));
                    // The list is always created, even when the count below is zero, so callers
                    // get an empty list rather than null.
                    autoosdeployment.ModelNamePattern = new List<string>();
                    // The for-initializer reads the count once into i, and j counts up to it. A
                    // count of 3 reads three model name patterns; a count of zero or less reads
                    // none.
                    for (int i = connect.ReadInt(), j = 0; j < i; j++)
                    {
                        autoosdeployment.ModelNamePattern.Add(connect.ReadString(this.Command.IsOldApi));
                    }

                    // This pair of strings is read in the same left-to-right order as OSPassword
                    // above.
                    autoosdeployment.DeploymentUserPassword = new PasswordStruct(connect.ReadString(this.Command.IsOldApi), connect.ReadString(this.Command.IsOldApi));
                    autoosdeployment.Protocol = connect.ReadInt();
                    // Protocol and then Port are the last fields of the frame.
                    autoosdeployment.Port = connect.ReadInt();

                    // The deployment settings are attached only after their last field has been
                    // read.
                    detailsetinfo.AutoOsDeployment = autoosdeployment;
                }
            }

            DpmLog.Trace.Info(ResourceMessages.GetMessageFromResource(ResourceMessages.LEAVE));
            // True only when the base class accepted the reply and the body was parsed.
            return reciveFlg;
        }

        #endregion
        #endregion
    }
}
