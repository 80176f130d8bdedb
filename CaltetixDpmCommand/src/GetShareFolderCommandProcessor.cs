/*
 * Requests the shared folders for a given path and returns them as a string array on the command.
 * It matches the share-file request on the wire: the path after base.Pack, then the end marker.
 * The reply is a count followed by that many strings. All of this runs under a lock on the shared
 * connection.
 */
using System;

namespace Caltetix.Dpm.Command
{
    public class GetShareFolderCommandProcessor : WinlinuxCommandProcessor
    {
        public GetShareFolderCommandProcessor(GetShareFolderCommand getsharefolder)
        {
            Command = getsharefolder;
        }

        protected override void Pack(Caltetix.Dpm.Communication.IConnection connect)
        {
            DpmLog.Trace.Info(Caltetix.Dpm.Model.ResourceMessages.GetMessageFromResource(Caltetix.Dpm.Model.ResourceMessages.ENTER));
            String sendPath = (this.Command as GetShareFolderCommand).SendPath;
            // A null SendPath goes out as an empty string.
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

        protected override System.Boolean UnPack(Caltetix.Dpm.Communication.IConnection connect)
        {
            DpmLog.Trace.Info(Caltetix.Dpm.Model.ResourceMessages.GetMessageFromResource(Caltetix.Dpm.Model.ResourceMessages.ENTER));
            Boolean isSucceed = false;
            lock (connect)
            {
                isSucceed = base.UnPack(connect);
                // Unlike the share-file reply, the count and folders are read without checking
                // base.UnPack's result. RecShareFolder is replaced in every case, and a count of 0
                // yields an empty array.
                Int32 receiveCount = connect.ReadPositiveInt();
                DpmLog.Trace.Debug(String.Format(Caltetix.Dpm.Model.ResourceMessages.GetMessageFromResource(Caltetix.Dpm.Model.ResourceMessages.COUNT), receiveCount));
                String[] iSharefolders = new String[receiveCount];

                for (int i = 0; i < iSharefolders.Length; i++)
                {
                    iSharefolders[i] = connect.ReadString(this.Command.IsOldApi);
                }

                (this.Command as GetShareFolderCommand).RecShareFolder = iSharefolders;
            }
            DpmLog.Trace.Info(Caltetix.Dpm.Model.ResourceMessages.GetMessageFromResource(Caltetix.Dpm.Model.ResourceMessages.LEAVE));
            return isSucceed;
        }
    }
}
