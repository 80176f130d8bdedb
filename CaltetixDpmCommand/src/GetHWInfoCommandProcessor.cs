/*
 * Asks the management server for a client's hardware details, identified by UUID and MAC, and
 * reads them as named sections of key/value pairs. Unlike the other requests here, no operation
 * code follows the common header; the UUID and MAC strings come straight after it. UnPack reads
 * the common reply and, on success, a section count. For each section it then reads a name, a pair
 * count and that many key/value string pairs, and appends the finished section to the command's
 * existing HWInfo.SectionList.
 */
using Caltetix.Dpm.Model;

namespace Caltetix.Dpm.Command
{
    /// <summary>
    ///H/W情報取得コマンドを扱うディスパッチャクラス
    /// </summary>
    public class GetHWInfoCommandProcessor : WinlinuxCommandProcessor
    {
        #region コンストラクタ
        /// <summary>
        /// H/W情報取得コマンドを引数にとるコンストラクタ
        /// </summary>
        /// <param name="command">H/W情報取得コマンド</param>
        public GetHWInfoCommandProcessor(GetHWInfoCommand command)
        {
            Command = command;
        }
        #endregion

        #region メソッド
        /// <summary>
        /// サーバにH/W情報取得要求を送ります。
        /// </summary>
        /// <param name="connect">Connectionオブジェクトのインスタンス</param>
        protected override void Pack(Caltetix.Dpm.Communication.IConnection connect)
        {
            DpmLog.Trace.Info(ResourceMessages.GetMessageFromResource(ResourceMessages.ENTER));

            lock (connect)
            {
                // 共通リクエスト送信処理
                base.Pack(connect);
                // UUID is written before MAC. Neither value is checked here, so an empty value is
                // sent as it is.
                connect.WriteString((Command as GetHWInfoCommand).UUID, this.Command.IsOldApi);
                connect.WriteString((Command as GetHWInfoCommand).MAC, this.Command.IsOldApi);
                connect.WriteSerialEnd();
            }
            
            DpmLog.Trace.Info(ResourceMessages.GetMessageFromResource(ResourceMessages.LEAVE));
        }

        /// <summary>
        /// サーバからのH/W情報を受信します。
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
                // Both counts are read with ReadInt, and a count of zero or below makes its loop
                // run no times. Sections are added to HWInfo.SectionList, which must already exist
                // on the command. They are appended after any sections it already holds rather
                // than replacing them.
                if (ret)
                {
                    //セクションリスト数
                    int sectioncount = connect.ReadInt();
                    //セクションリスト数の分回す
                    for (int sectionnum = 0; sectionnum < sectioncount; sectionnum++)
                    {
                        SectionInfo section = new SectionInfo();
                        //セクション名
                        section.SectionName = connect.ReadString(this.Command.IsOldApi);
                        //キーバリューリスト数
                        int keyvaluecount = connect.ReadInt();
                        //キーバリューリスト数の分回す
                        for (int keyvaluenum = 0; keyvaluenum < keyvaluecount; keyvaluenum++)
                        {
                            // Each pair is two strings, the key and then the value, and the value
                            // is stored in Strvalue.
                            KeyValueInfo keyvalue = new KeyValueInfo();
                            //キー
                            keyvalue.Key = connect.ReadString(this.Command.IsOldApi);
                            //値
                            keyvalue.Strvalue = connect.ReadString(this.Command.IsOldApi);
                            //キーバリューリストに加える
                            section.KeyValueList.Add(keyvalue);
                        }
                        //セクションリストに加える
                        (Command as GetHWInfoCommand).HWInfo.SectionList.Add(section);
                    }
                }
            }

            DpmLog.Trace.Info(ResourceMessages.GetMessageFromResource(ResourceMessages.LEAVE));
            // Success depends only on the base reply check, even when no sections were received.
            return ret;
        }
        #endregion
    }
}
