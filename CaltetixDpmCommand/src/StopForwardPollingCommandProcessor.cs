/*
 * Sends a stop-polling request and reads back a count-prefixed string list into RecObjects. The
 * body after base.Pack is only a single int 0. Traces are logged at Info level, and GetJSOXEvent
 * is not overridden here.
 */
using Caltetix.Dpm.Communication;
using Caltetix.Dpm.Model;

namespace Caltetix.Dpm.Command
{
    public class StopForwardPollingCommandProcessor : WinlinuxCommandProcessor
    {
        public StopForwardPollingCommandProcessor(StopForwardPollingCommand stopforwardpolling)
        {
            this.Command = stopforwardpolling;
        }

        protected override void Pack(IConnection connect)
        {
            DpmLog.Trace.Info(ResourceMessages.GetMessageFromResource(ResourceMessages.ENTER));
            lock (connect)
            {
                base.Pack(connect);
                // The only body field is the constant int 0, the same as in the start-polling
                // request.
                connect.WriteInt(0x0);
                connect.WriteSerialEnd();
            }
            DpmLog.Trace.Info(ResourceMessages.GetMessageFromResource(ResourceMessages.LEAVE));
        }

        protected override bool UnPack(IConnection connect)
        {
            DpmLog.Trace.Info(ResourceMessages.GetMessageFromResource(ResourceMessages.ENTER));
            bool flag = false;
            lock (connect)
            {
                flag = base.UnPack(connect);
                // All counted strings are read into RecObjects so the reply is consumed and kept.
                // Success comes only from base.UnPack.
                int count = connect.ReadPositiveInt();
                ((ForwardPollingCommand)this.Command).RecObjects = new string[count];
                for (int i = 0; i < count; i++)
                {
                    ((ForwardPollingCommand)this.Command).RecObjects[i] = connect.ReadString(this.Command.IsOldApi);
                }
            }
            DpmLog.Trace.Info(ResourceMessages.GetMessageFromResource(ResourceMessages.LEAVE));
            return flag;
        }
    }
}
