/*
 * Sends a request to delete the update server's result logs and consumes the list that comes back.
 * Pack writes the base part, a count fixed at 0 and the end marker. UnPack reads the base reply,
 * then a count and that many strings, which are read only to advance the stream and are not kept.
 */
using Caltetix.Dpm.Model;
using Caltetix.Dpm.Communication;

namespace Caltetix.Dpm.Command
{
    public class DeleteAUResultLogCommandProcessor : WinlinuxCommandProcessor
    {

        public DeleteAUResultLogCommandProcessor(DeleteAuResultLogCommand deleteauresultlog)
        {
            this.Command = deleteauresultlog;
        }

        /// <summary>
        /// 送信処理(DPMサーバ -> AUサーバ)
        /// </summary>
        /// <param name="connect">コネクション</param>
        protected override void Pack(IConnection connect)
        {
            DpmLog.Trace.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.ENTER));

            //①	パラメータのチェック（特になし）

            //②	連携処理
            lock (connect)
            {
                base.Pack(connect);

                //[今回は件数0固定]
                connect.WriteInt(0);
                // The 0 written above is an empty list count, so no entries follow before the end
                // marker.
                connect.WriteSerialEnd();
            }
            DpmLog.Trace.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.LEAVE));
        }

        /// <summary>
        /// 受信処理(DPMサーバ <- AUサーバ) 
        /// </summary>
        /// <param name="connect">コネクション</param>
        protected override bool UnPack(IConnection connect)
        {
            DpmLog.Trace.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.ENTER));

            bool unpacked = false;
            lock (connect)
            {
                unpacked = base.UnPack(connect);

                // The count comes from ReadPositiveInt. Each string is read and dropped, so a
                // reply with 3 entries consumes three strings and leaves the stream positioned
                // after the list.
                int count = connect.ReadPositiveInt();
                for (int i = 0; i < count; i++)
                {
                    //パッケージID
                    connect.ReadString(this.Command.IsOldApi);
                }
            }

            DpmLog.Trace.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.LEAVE));
            return unpacked;
        }

        protected override JSOXEvent GetJSOXEvent()
        {
            // Supplies the audit event recorded for this job.
            return JSOXLog.DeleteAuResultLog();
        }
    }
}
