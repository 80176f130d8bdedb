/*
 * Requests a lock from the server and keeps the identifier it returns. Pack sends only the base
 * header and the end marker, with no body of its own. UnPack reads the base reply and, only when
 * that succeeds, one more string, which it stores on the command as RecLockID. The audit event is
 * an access privilege entry built without any command data.
 */
using Caltetix.Dpm.Communication;
using Caltetix.Dpm.Model;

namespace Caltetix.Dpm.Command
{
    /// <summary>
    /// LockCommandProcessor
    /// </summary>
    public class LockCommandProcessor : WinlinuxCommandProcessor
    {
        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="command"></param>
        public LockCommandProcessor(LockCommand command)
        {
            Command = command;
        }

        /// <summary>
        /// Pack
        /// </summary>
        /// <param name="connect"></param>
        protected override void Pack(IConnection connect)
        {
            DpmLog.Trace.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.ENTER));

            lock (connect)
            {
                // The request carries nothing beyond what base.Pack writes, so the lock just keeps
                // the header and end marker together.
                base.Pack(connect);

                connect.WriteSerialEnd();
            }

            DpmLog.Trace.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.LEAVE));
        }

        /// <summary>
        /// UnPack
        /// </summary>
        /// <returns></returns>
        protected override bool UnPack(IConnection connect)
        {
            DpmLog.Trace.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.ENTER));
            bool ret = false;

            lock (connect)
            {
                ret = base.UnPack(connect);

                // RecLockID is assigned only on success, so after a failed reply it keeps whatever
                // value it had before.
                if (ret)
                {
                    (Command as LockCommand).RecLockID = connect.ReadString(Command.IsOldApi);
                }
            }

            DpmLog.Trace.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.LEAVE));
            return ret;
        }

        protected override JSOXEvent GetJSOXEvent()
        {
            return JSOXLog.GetAccessPrivilege();
        }

    }
}
