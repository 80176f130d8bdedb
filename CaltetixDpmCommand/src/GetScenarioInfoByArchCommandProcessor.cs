/*
 * Asks the management server for a scenario's information by scenario name and by a client's UUID
 * and MAC address, and reads the reply into an IScenarioInfo on the command. Pack checks the
 * inputs in three stages, then writes the common header, the operation code 3, the scenario name,
 * the UUID and the MAC. UnPack reads the common reply. When that succeeds, it creates the scenario
 * object through ResourceFactory and lets WinlinuxObjectBaseProtocol.ObjectReceiveProtocol fill it
 * from the connection using this command, so the layout of the scenario fields is handled there
 * rather than here.
 */
using System;
using Caltetix.Dpm.Model;

namespace Caltetix.Dpm.Command
{
    /// <summary>
    /// シナリオ情報(アーキテクチャ判定用)取得コマンドを扱うディスパッチャクラス
    /// </summary>
    public class GetScenarioInfoByArchCommandProcessor : WinlinuxCommandProcessor
    {
        #region コンストラクタ
        /// <summary>
        /// シナリオ情報(アーキテクチャ判定用)取得コマンドを引数にとるコンストラクタ
        /// </summary>
        /// <param name="command">シナリオ情報(アーキテクチャ判定用)取得コマンド</param>
        public GetScenarioInfoByArchCommandProcessor(GetScenarioInfoByArchCommand command)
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
            DpmLog.Trace.Info(ResourceMessages.GetMessageFromResource(ResourceMessages.ENTER));

            // 入力パラメータチェック
            if (string.IsNullOrEmpty((Command as GetScenarioInfoByArchCommand).SendScenarioName))
            {
                // A null or empty scenario name is reported before the client identifier is
                // examined.
                CheckParamWarnLog(ResourceMessages.SCENARIONAME_NULLOREMPTY);
            }

            // The identifier is read once and used both for the checks and for the fields written
            // below.
            ComputerIdentifier computerIdentifier = (Command as GetScenarioInfoByArchCommand).SendComputerIdentifier;

            // クライアント情報が存在しない場合
            if (computerIdentifier == null)
            {
                CheckParamWarnLog(ResourceMessages.COMPUTERIDENTIFIER_NULL);
            }

            // UUIDまたはMACアドレスが存在しない場合
            if (computerIdentifier.UUID == null || computerIdentifier.MACAddress == null)
            {
                  // Each check reports its own message: a missing identifier, a null UUID or MAC,
                  // and both UUID and MAC empty. For example, an empty UUID with a non-empty MAC
                  // passes all three checks.
                  CheckParamWarnLog(ResourceMessages.UUIDORMAC_NULL);
            }

            // UUID,MAC共に空の場合
            if (computerIdentifier.UUID.Equals(string.Empty) && computerIdentifier.MACAddress.Equals(string.Empty))
            {
                CheckParamWarnLog(ResourceMessages.BOTHUUIDANDMAC_EMPTY);
            }

            // Field order after the header is fixed: the int 3, the scenario name, the UUID, then
            // the MAC.
            lock (connect)
            {
                // 共通リクエスト送信処理
                base.Pack(connect);

                // 03(V3200以降)
                connect.WriteInt(3);
                // シナリオ名
                connect.WriteString((Command as GetScenarioInfoByArchCommand).SendScenarioName, this.Command.IsOldApi);
                // UUID
                connect.WriteString(computerIdentifier.UUID, this.Command.IsOldApi);
                // ログ用
                DpmLog.Trace.Info(String.Format(ResourceMessages.GetMessageFromResource(ResourceMessages.UUID), computerIdentifier.UUID));
                // MACアドレス
                connect.WriteString(computerIdentifier.MACAddress, this.Command.IsOldApi);

                // ログ用
                DpmLog.Trace.Info(String.Format(ResourceMessages.GetMessageFromResource(ResourceMessages.MAC), computerIdentifier.MACAddress));
                connect.WriteSerialEnd();
            }

            DpmLog.Trace.Info(ResourceMessages.GetMessageFromResource(ResourceMessages.LEAVE));
        }

        /// <summary>
        ///  サーバからのシナリオ情報を受信します。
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
                // On failure no scenario object is created and RecScenarioInfo is not assigned. On
                // success the object is assigned only after ObjectReceiveProtocol has finished
                // reading it.
                if (ret)
                {
                    // シナリオ情報オブジェクトを作成
                    IScenarioInfo recScenarioInfo = (IScenarioInfo)ResourceFactory.CreateObject(typeof(IScenarioInfo));
                    //シナリオ情報のプロトコル受信
                    WinlinuxObjectBaseProtocol.ObjectReceiveProtocol(recScenarioInfo, connect, Command);

                    (Command as GetScenarioInfoByArchCommand).RecScenarioInfo = recScenarioInfo;
                }
            }

            DpmLog.Trace.Info(ResourceMessages.GetMessageFromResource(ResourceMessages.LEAVE));
            // The result is the base reply check alone.
            return ret;
        }
        #endregion
    }
}
