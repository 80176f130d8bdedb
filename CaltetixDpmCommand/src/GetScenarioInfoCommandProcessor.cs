/*
 * Asks the management server for a scenario by group ID and name, reads the reply into an
 * IScenarioInfo, and supplies the JSOXEvent for this request. Pack writes the common header, the
 * operation code 2, the group ID as an int and the scenario name. UnPack reads the common reply
 * and, on success, fills a factory-created scenario object through
 * WinlinuxObjectBaseProtocol.ObjectReceiveProtocol. GetJSOXEvent builds its event from the sent
 * name and group ID together with whatever RecScenarioInfo holds at that point.
 */
using System;
using Caltetix.Dpm.Model;

namespace Caltetix.Dpm.Command
{
    /// <summary>
    /// シナリオ情報取得コマンドを扱うディスパッチャクラス
    /// </summary>
    public class GetScenarioInfoCommandProcessor : WinlinuxCommandProcessor
    {
        #region コンストラクタ
        /// <summary>
        /// シナリオ情報取得コマンドを引数にとるコンストラクタ
        /// </summary>
        /// <param name="command">シナリオ情報取得要求コマンド</param>
        public GetScenarioInfoCommandProcessor(GetScenarioInfoCommand command)
        {
            Command = command;
        }
        #endregion

        #region メソッド
        /// <summary>
        /// サーバにシナリオ情報取得要求を送ります。
        /// </summary>
        /// <param name="connect">Connectionオブジェクトのインスタンス</param>
        protected override void Pack(Caltetix.Dpm.Communication.IConnection connect)
        {
            // Entry and exit are logged at Debug level here, unlike the Info level used by the
            // other processors.
            DpmLog.Trace.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.ENTER));
            // 入力パラメータチェック
            if (string.IsNullOrEmpty((Command as GetScenarioInfoCommand).SendScenarioName))
            {
                // A null or empty scenario name is reported before anything is written; the group
                // ID is not checked here.
                CheckParamWarnLog(ResourceMessages.SCENARIONAME_NULLOREMPTY);
            }

            // The group ID is sent as an int parsed from the SendScenarioGroupId string with
            // Int32.Parse. That call throws FormatException for a non-numeric value,
            // OverflowException outside the Int32 range and ArgumentNullException for null. Any of
            // these happens after base.Pack has already run.
            lock (connect)
            {
                // 共通リクエスト送信処理
                base.Pack(connect);

                // プロトコルバージョンV3002以降
                // 送信データ：02
                connect.WriteInt(2);
                // 送信データ：シナリオグループの取得要求
                connect.WriteInt(Int32.Parse((Command as GetScenarioInfoCommand).SendScenarioGroupId));
                // 送信データ：シナリオ名
                connect.WriteString((Command as GetScenarioInfoCommand).SendScenarioName,this.Command.IsOldApi);
                // ログ用
                DpmLog.Trace.Info(String.Format(ResourceMessages.GetMessageFromResource(ResourceMessages.SCENARIONAME), (Command as GetScenarioInfoCommand).SendScenarioName));
                // Called only after the code, the group ID and the name have been written, in that
                // order.
                connect.WriteSerialEnd();
            }

            DpmLog.Trace.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.LEAVE));
        }
        
        /// <summary>
        ///  サーバからのシナリオ情報を受信します。
        /// </summary>
        /// <param name="connect">Connectionオブジェクトのインスタンス</param>
        /// <returns>処理結果</returns>
        protected override bool UnPack(Caltetix.Dpm.Communication.IConnection connect)
        {
            DpmLog.Trace.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.ENTER));

            bool ret = false;
            lock (connect)
            {
                // 共通レスポンス受信処理
                ret = base.UnPack(connect);
                // On failure no scenario object is created and RecScenarioInfo is not assigned.
                if (ret)
                {
                    // シナリオ情報オブジェクトを作成
                    IScenarioInfo recScenarioInfo = (IScenarioInfo)ResourceFactory.CreateObject(typeof(IScenarioInfo));
                    //シナリオ情報のプロトコル受信
                    WinlinuxObjectBaseProtocol.ObjectReceiveProtocol(recScenarioInfo, connect, Command);

                    (Command as GetScenarioInfoCommand).RecScenarioInfo = recScenarioInfo;
                }
            }

            DpmLog.Trace.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.LEAVE));
            return ret;
        }
        #endregion

        /// <summary>
        /// Reads RecScenarioInfo as UnPack left it: the received scenario after a successful reply,
        /// otherwise whatever the command held before.
        /// </summary>
        protected override JSOXEvent GetJSOXEvent()
        {
            return JSOXLog.GetScenarioInformation((Command as GetScenarioInfoCommand).SendScenarioName, (Command as GetScenarioInfoCommand).SendScenarioGroupId, (Command as GetScenarioInfoCommand).RecScenarioInfo);
        }
    }

}
