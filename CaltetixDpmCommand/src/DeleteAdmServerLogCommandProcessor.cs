/*
 * Sends a request to delete the server logs and records an audit event for it. The message holds
 * only the base processor's common part and the serial end marker, and the reply is read only as
 * far as the base processor reads it. GetJSOXEvent supplies the audit event for this job.
 */
using Caltetix.Dpm.Model;
using Caltetix.Dpm.Communication;

namespace Caltetix.Dpm.Command
{
    public class DeleteAdmServerLogCommandProcessor : WinlinuxCommandProcessor
    {
        public DeleteAdmServerLogCommandProcessor(DeleteAdmServerLogCommand command)
        {
            this.Command = command;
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
                // There are no job-specific fields, so the end marker follows the base part
                // directly. Both are written under one lock so the message is not interleaved.
                base.Pack(connect);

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
            }

            DpmLog.Trace.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.LEAVE));

            return unpacked;
        }

        protected override JSOXEvent GetJSOXEvent()
        {
            return JSOXLog.DeleteAdmServerLog();
        }
    }
}
