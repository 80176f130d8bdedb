/*
 * Fetches the pending polling entries as an array of strings. Pack sends no parameters, only a
 * zero payload size. UnPack reads a count and then that many strings into RecObjects on the
 * command.
 */
namespace Caltetix.Dpm.Command
{
    using Caltetix.Dpm.Communication;
    using Caltetix.Dpm.Model;

    /// <summary>
    ///  <para>処理名        ：環境設定情報の取得処理。</para>
    ///  <para>クラス名      ：GetForwardPollingCommandProcessor</para>
    ///  <para>バージョン    ：</para>
    ///  <para>作成日付      ：2008.08.21</para>
    ///  <para>更新日付      :</para>
    /// </summary>
    public class GetForwardPollingCommandProcessor : WinlinuxCommandProcessor
    {
        /// <summary>
        ///  <para>処理名      ：GetForwardPollingCommandProcessor の新しいインスタンスを初期化する</para>
        ///  <para>引数1       ：（I）getforwardpolling</para>
        ///  <para>作成日付    ：2008.08.21</para>
        ///  <para>更新日付    :</para>
        /// </summary>
        public GetForwardPollingCommandProcessor(GetForwardPollingCommand getforwardpolling)
        {
            // The command is kept so the base class and UnPack can reach IsOldApi and store
            // RecObjects.
            this.Command = getforwardpolling;
        }

        #region ::WinlinuxCommandProcessorオーバーライド メソッド

        /// <summary>
        /// <para>処理名      ：パケット送信プロトコル作成処理</para>
        /// <para>クラス名    ：GetForwardPollingCommandProcessor</para>
        /// <para>関数名      ：Pack</para>
        /// <para>引数1       ：（I）IConnection</para>
        /// <para>返信値      ：void</para>
        /// <para>作成日付    ：2008.08.21</para>
        /// <para>更新日付    ：</para>
        /// </summary>
        protected override void Pack(IConnection connect)
        {
            DpmLog.Trace.Info(ResourceMessages.GetMessageFromResource(ResourceMessages.ENTER));

            // The lock keeps the header, the zero size and the frame end from interleaving with
            // other writers.
            lock (connect)
            {
                // 親の基底クラスを呼ぶ
                base.Pack(connect);

                // フレーム内情報の格納先サイズ
                connect.WriteInt(0);

                // フレーム終了
                connect.WriteSerialEnd();
            }

            DpmLog.Trace.Info(ResourceMessages.GetMessageFromResource(ResourceMessages.LEAVE));
        }

        /// <summary>
        /// <para>処理名      ：パケット受信プロトコル解析処理</para>
        /// <para>クラス名    ：GetForwardPollingCommandProcessor</para>
        /// <para>関数名      ：UnPack</para>
        /// <para>引数1       ：（I）IConnection</para>
        /// <para>返信値      ：bool true:取得成功 false:取得失敗</para>
        /// <para>作成日付    ：2008.08.21</para>
        /// <para>更新日付    ：</para>
        /// </summary>
        protected override bool UnPack(IConnection connect)
        {
            DpmLog.Trace.Info(ResourceMessages.GetMessageFromResource(ResourceMessages.ENTER));
            bool reciveFlg = false;

            lock (connect)
            {
                // The base class reads the reply header, and its result becomes this method's
                // return value.
                reciveFlg = base.UnPack(connect);

                //// 件数を解析
                int jobNameCount = connect.ReadPositiveInt();
                // The count is traced before the strings are read, so a short read shows how many
                // were expected.
                DpmLog.Trace.Info(string.Format(ResourceMessages.GetMessageFromResource(ResourceMessages.LOGCOUNT), jobNameCount));

                ((GetForwardPollingCommand)this.Command).RecObjects = new string[jobNameCount];

                //// 各項目を解析
                for (int i = 0; i < jobNameCount; i++)
                {
                    ((GetForwardPollingCommand)this.Command).RecObjects[i] = connect.ReadString(this.Command.IsOldApi);
                }
            }

            DpmLog.Trace.Info(ResourceMessages.GetMessageFromResource(ResourceMessages.LEAVE));
            // Returns the base class's header result.
            return reciveFlg;
        }
        #endregion
    }
}
