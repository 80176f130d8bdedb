/*
 * Asks the server to run a file operation on one managed computer and keeps an ID returned for it.
 * Pack takes the file-operation settings from the command and checks that they exist and that UUID
 * and MAC are not both empty. It then writes every setting in a fixed order under the connection
 * lock, logging each one. UnPack reads the base status and, only when that reports success, one
 * more int, which it stores as the command's CallBackID. Entry and exit are traced at Info level,
 * not Debug as in most processors here.
 */
using System;
using Caltetix.Dpm.Communication;
using Caltetix.Dpm.Model;
namespace Caltetix.Dpm.Command
{
    
    /// <summary>
    /// Class of Execution process by the file system.
    /// </summary>
    public class ExecFileSystemCommandProcessor : WinlinuxCommandProcessor
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="command">OperationCommand object that is referred to process.</param>
        public ExecFileSystemCommandProcessor(ExecFileSystemCommand command)
        {
            this.Command = command;
        }

        /// <summary>
        /// Send message
        /// </summary>
        /// <param name="connect">connection</param>
        protected override void Pack(IConnection connect)
        {
            DpmLog.Trace.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.ENTER));
            IComputerFileInfo computerfileInfo = ((ExecFileSystemCommand)this.Command).SendComputerFileInfor;
            if (computerfileInfo == null)
            {
                CheckParamWarnLog(ResourceMessages.COMPUTERIDENTIFIER_NULL);
            }
            // Only the case where both are empty is flagged; a computer with just a UUID or just a
            // MAC is sent as is.
            if (computerfileInfo.UUID.Equals(string.Empty) && computerfileInfo.MAC.Equals(string.Empty))
            {
                CheckParamWarnLog(ResourceMessages.BOTHUUIDANDMAC_EMPTY);
            }
            lock (connect)
            {
                // The sequence of writes from UUID through AccessValue2 is the message layout.
                // Adding, dropping or moving one write shifts every field after it.
                base.Pack(connect);
                // UUID and MAC go through WriteString in the IsOldApi format. The paths, user
                // name, parameter and file name below go through WriteUTF8, whatever that flag
                // says.
                connect.WriteString(computerfileInfo.UUID, this.Command.IsOldApi);
                DpmLog.Trace.InfoFormat(ResourceMessages.GetMessageFromResource(ResourceMessages.UUID), computerfileInfo.UUID);
                connect.WriteString(computerfileInfo.MAC, this.Command.IsOldApi);
                DpmLog.Trace.InfoFormat(ResourceMessages.GetMessageFromResource(ResourceMessages.MAC), computerfileInfo.MAC);
                // The destination path is written before the operation type and the source path,
                // so the message order is destination, operation, source.
                connect.WriteUTF8(computerfileInfo.FilePathDest);
                DpmLog.Trace.InfoFormat(ResourceMessages.GetMessageFromResource(ResourceMessages.FILEPATHDEST), computerfileInfo.FilePathDest);
                // Enums are sent as their int values: OperateType here and OSType below are cast,
                // so renumbering either enum changes what the server receives.
                connect.WriteInt((int)computerfileInfo.OperateType);
                DpmLog.Trace.InfoFormat(ResourceMessages.GetMessageFromResource(ResourceMessages.FILEOPERATION), computerfileInfo.OperateType.ToString());
                connect.WriteUTF8(computerfileInfo.FilePathSrc);
                DpmLog.Trace.InfoFormat(ResourceMessages.GetMessageFromResource(ResourceMessages.FILEPATHSRC), computerfileInfo.FilePathSrc);
                // Four booleans follow in this order: Compress, Encryption, Replace, Delete.
                connect.WriteBoolean(computerfileInfo.Compress);
                DpmLog.Trace.InfoFormat(ResourceMessages.GetMessageFromResource(ResourceMessages.COMPRESS), computerfileInfo.Compress.ToString());
                connect.WriteBoolean(computerfileInfo.Encryption);
                DpmLog.Trace.InfoFormat(ResourceMessages.GetMessageFromResource(ResourceMessages.ENCRPTION), computerfileInfo.Encryption.ToString());
                connect.WriteBoolean(computerfileInfo.Replace);
                DpmLog.Trace.InfoFormat(ResourceMessages.GetMessageFromResource(ResourceMessages.REPLACE), computerfileInfo.Replace.ToString());
                connect.WriteBoolean(computerfileInfo.Delete);
                DpmLog.Trace.InfoFormat(ResourceMessages.GetMessageFromResource(ResourceMessages.DELETE), computerfileInfo.Delete.ToString());
                connect.WriteInt((int)computerfileInfo.OSType);
                DpmLog.Trace.InfoFormat(ResourceMessages.GetMessageFromResource(ResourceMessages.OSTYPE), computerfileInfo.OSType.ToString());
                // AccessSetFlag is written here, but the two access values it goes with are
                // written last, after the execute fields.
                connect.WriteBoolean(computerfileInfo.AccessSetFlag);
                DpmLog.Trace.InfoFormat(ResourceMessages.GetMessageFromResource(ResourceMessages.ACCESSFLAG), computerfileInfo.AccessSetFlag.ToString());
                connect.WriteUTF8(computerfileInfo.UserName);
                DpmLog.Trace.InfoFormat(ResourceMessages.GetMessageFromResource(ResourceMessages.USERNAME), computerfileInfo.UserName.ToString());
                connect.WriteBoolean(computerfileInfo.Execute);
                DpmLog.Trace.InfoFormat(ResourceMessages.GetMessageFromResource(ResourceMessages.EXECUTEFLAG), computerfileInfo.Execute.ToString());
                connect.WriteUTF8(computerfileInfo.Parameter);
                DpmLog.Trace.InfoFormat(ResourceMessages.GetMessageFromResource(ResourceMessages.PARAMETER), computerfileInfo.Parameter.ToString());
                connect.WriteUTF8(computerfileInfo.ExecuteFileName);
                DpmLog.Trace.InfoFormat(ResourceMessages.GetMessageFromResource(ResourceMessages.EXECUTEFILENAME), computerfileInfo.ExecuteFileName.ToString());
                // The two access values are sent as plain ints with no cast or range check.
                connect.WriteInt(computerfileInfo.AccessValue1);
                DpmLog.Trace.InfoFormat(ResourceMessages.GetMessageFromResource(ResourceMessages.ACCESSVALUE1), computerfileInfo.AccessValue1.ToString());
                connect.WriteInt(computerfileInfo.AccessValue2);
                DpmLog.Trace.InfoFormat(ResourceMessages.GetMessageFromResource(ResourceMessages.ACCESSVALUE2), computerfileInfo.AccessValue2.ToString());
                connect.WriteSerialEnd();
            }
            DpmLog.Trace.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.LEAVE));
        }

        /// <summary>
        /// Receive message from server
        /// </summary>
        /// <param name="connect">connection</param>
        /// <returns>true means success</returns>
        protected override bool UnPack(IConnection connect)
        {
            DpmLog.Trace.Info(ResourceMessages.GetMessageFromResource(ResourceMessages.ENTER));
            bool result = false;
            lock (connect)
            {
                result = base.UnPack(connect);
                // CallBackID is read only after a successful status. On failure the field keeps
                // its earlier value, so the return value must be checked before CallBackID is
                // used.
                if (result)
                {
                    ((ExecFileSystemCommand)this.Command).CallBackID = connect.ReadInt();
                }
            }
            DpmLog.Trace.Info(ResourceMessages.GetMessageFromResource(ResourceMessages.LEAVE));
            return result;
        }
    }
}
