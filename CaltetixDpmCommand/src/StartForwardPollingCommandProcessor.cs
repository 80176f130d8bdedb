/*
 * Sends a start-polling request and reads back a count-prefixed string list into RecObjects. The
 * body after base.Pack is only a single int 0, so no field of the command is sent. Enter and leave
 * traces are logged at Info level, and GetJSOXEvent is not overridden here.
 */
using Caltetix.Dpm.Communication;
using Caltetix.Dpm.Model;

namespace Caltetix.Dpm.Command
{
    public class StartForwardPollingCommandProcessor : WinlinuxCommandProcessor
    {
        public StartForwardPollingCommandProcessor(StartForwardPollingCommand startforwardpolling)
        {
            this.Command = startforwardpolling;
        }

        protected override void Pack(IConnection connect)
        {
            DpmLog.Trace.Info(ResourceMessages.GetMessageFromResource(ResourceMessages.ENTER));
            lock (connect)
            {
                base.Pack(connect);
                // The body is the constant int 0 followed by the end marker.
                connect.WriteInt(0);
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
                // The reply's count is followed by that many strings, kept in RecObjects; the
                // result comes only from base.UnPack.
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
