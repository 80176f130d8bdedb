/*
 * Sends a changed parameter file to the managed-PC agent and records the change as an audit event.
 * Pack writes eleven strings from SendParafileInfo in a fixed order. UnPack reads the base reply
 * and then a counted list of strings. GetJSOXEvent builds the audit record from the same
 * SendParafileInfo object. Sending and receiving each run under a lock on the connection.
 */
using System;
using Caltetix.Dpm.Communication;
using Caltetix.Dpm.Model;

namespace Caltetix.Dpm.Command
{
    /// <summary>
    /// 
    ///  DpmManager -> PCCommonAgent              Operation   : + ChangeParafileInfo       
    ///     パラメータファイル変更
    ///     
    ///     ChangeParafileInfoCommandProcess -> PCCommonAgent <-> ChangeParafileInfoCommandProcess
    /// 
    /// </summary>
    public class ChangeParafileInfoCommandProcessor : WinlinuxCommandProcessor
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ChangeParafileInfoCommandProcessor(ChangeParafileInfoCommand changeparafileinfo) : base()
        {
            this.Command = changeparafileinfo;
        }

        /// <summary>
        /// コマンドデータ送信
        /// </summary>
        /// <param name="connect"></param>
        protected override void Pack(IConnection connect)
        {
            DpmLog.Trace.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.ENTER));

            if ((this.Command as ChangeParafileInfoCommand).SendParafileInfo == null)
            {
                // Missing parameter info is reported through CheckParamWarnLog before the lock is
                // taken.
                CheckParamWarnLog(ResourceMessages.PARAFILEINFO_NULL);
            }

            lock (connect)
            {
                // The base fields are written first, and the eleven parameter strings follow them.
                base.Pack(connect);

                // シナリオ名
                connect.WriteString((this.Command as ChangeParafileInfoCommand).SendParafileInfo.ScenarioName, this.Command.IsOldApi);
                // Only the scenario name and host name are logged. The other nine values are
                // written without a log line.
                DpmLog.Trace.Info(string.Format(ResourceMessages.GetMessageFromResource(ResourceMessages.SCENARIONAME), (this.Command as ChangeParafileInfoCommand).SendParafileInfo.ScenarioName));

                // ホスト名
                connect.WriteString((this.Command as ChangeParafileInfoCommand).SendParafileInfo.HostName, this.Command.IsOldApi);
                DpmLog.Trace.Info(string.Format(ResourceMessages.GetMessageFromResource(ResourceMessages.HOSTNAME), (this.Command as ChangeParafileInfoCommand).SendParafileInfo.HostName));


                // タイムゾーン
                connect.WriteString((this.Command as ChangeParafileInfoCommand).SendParafileInfo.TimeZone, this.Command.IsOldApi);

                // rootパスワード
                connect.WriteString((this.Command as ChangeParafileInfoCommand).SendParafileInfo.RootPassword, this.Command.IsOldApi);

                // IPアドレス
                connect.WriteString((this.Command as ChangeParafileInfoCommand).SendParafileInfo.IP, this.Command.IsOldApi);

                // DNSサーバIPアドレス
                connect.WriteString((this.Command as ChangeParafileInfoCommand).SendParafileInfo.DNSServer, this.Command.IsOldApi);

                // ネットマスク
                connect.WriteString((this.Command as ChangeParafileInfoCommand).SendParafileInfo.NetMask, this.Command.IsOldApi);

                // デフォルトゲートウェイ
                connect.WriteString((this.Command as ChangeParafileInfoCommand).SendParafileInfo.GateWay, this.Command.IsOldApi);

                // NFSIP
                connect.WriteString((this.Command as ChangeParafileInfoCommand).SendParafileInfo.NFSIP, this.Command.IsOldApi);

                // プロキシパス
                connect.WriteString((this.Command as ChangeParafileInfoCommand).SendParafileInfo.BootDir, this.Command.IsOldApi);

                // MACアドレス
                connect.WriteString((this.Command as ChangeParafileInfoCommand).SendParafileInfo.MAC, this.Command.IsOldApi);


                // The payload is closed only after the MAC, the last of the eleven strings.
                connect.WriteSerialEnd();

            }

            DpmLog.Trace.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.LEAVE));
        }


        /// <summary>
        /// コマンド応答受信
        /// </summary>
        /// <param name="connect"></param>
        protected override bool UnPack(IConnection connect)
        {
            DpmLog.Trace.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.ENTER));
            bool ret = false;
            lock (connect)
            {
                ret = base.UnPack(connect);

                // 変更項目
                int count = connect.ReadPositiveInt();
                for (int index = 0; index < count; index++)
                {
                    // Each string is read and discarded. The values are not kept, but reading them
                    // takes them off the connection.
                    connect.ReadString(this.Command.IsOldApi);
                }
            }
            DpmLog.Trace.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.LEAVE));

            return ret;
        }

        /// <summary>
        /// Supplies the audit event for this command, built from the same parameter file info that
        /// Pack sent.
        /// </summary>
        protected override JSOXEvent GetJSOXEvent()
        {
            return JSOXLog.ChangeParameterFile((this.Command as ChangeParafileInfoCommand).SendParafileInfo);
        }
    }
}
