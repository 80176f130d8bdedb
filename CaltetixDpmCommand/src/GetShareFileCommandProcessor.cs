/*
 * Asks the server for the shared files under a directory path and stores the returned names on the
 * command. Pack sends the path after base.Pack, then the end marker. UnPack reads a count and that
 * many strings, but only when base.UnPack succeeds. Both run under a lock on the shared
 * connection, so the exchange is not mixed with other traffic.
 */
using System;
using System.Collections.Generic;
using Caltetix.Dpm.Communication;

namespace Caltetix.Dpm.Command
{
    public class GetShareFileCommandProcessor : WinlinuxCommandProcessor
    {
        public GetShareFileCommandProcessor(GetShareFileCommand command)
        {
            Command = command;
        }

        protected override void Pack(IConnection connect)
        {
            DpmLog.Trace.Info(Caltetix.Dpm.Model.ResourceMessages.GetMessageFromResource(Caltetix.Dpm.Model.ResourceMessages.ENTER));
            String sendPath = (this.Command as GetShareFileCommand).SendDirPath;
            // A null SendDirPath is sent as an empty string, so WriteString always receives a
            // non-null path here.
            if (sendPath == null)
            {
                sendPath = "";
            }
            lock (connect)
            {
                base.Pack(connect);
                connect.WriteString(sendPath, Command.IsOldApi);
                connect.WriteSerialEnd();
            }
            DpmLog.Trace.Info(Caltetix.Dpm.Model.ResourceMessages.GetMessageFromResource(Caltetix.Dpm.Model.ResourceMessages.LEAVE));
        }

        protected override bool UnPack(IConnection connect)
        {
            DpmLog.Trace.Info(Caltetix.Dpm.Model.ResourceMessages.GetMessageFromResource(Caltetix.Dpm.Model.ResourceMessages.ENTER));
            Boolean isSucceed = false;
            lock (connect)
            {
                isSucceed = base.UnPack(connect);
                if (isSucceed)
                {
                    Int32 count = connect.ReadPositiveInt();
                    DpmLog.Trace.Debug(String.Format(Caltetix.Dpm.Model.ResourceMessages.GetMessageFromResource(Caltetix.Dpm.Model.ResourceMessages.ILISTLENGTH), count));
                    (this.Command as GetShareFileCommand).RecShareFolders = new List<String>(count);
                    for (int iindex = 0; iindex < count; iindex++)
                    {
                        (this.Command as GetShareFileCommand).RecShareFolders.Add(connect.ReadString(this.Command.IsOldApi));
                    }
                }
            }
            DpmLog.Trace.Info(Caltetix.Dpm.Model.ResourceMessages.GetMessageFromResource(Caltetix.Dpm.Model.ResourceMessages.LEAVE));
            return isSucceed;
        }
    }
}
