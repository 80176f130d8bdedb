/*
 * Asks the managed-PC agent to create a folder. Pack sends the folder path after the base fields,
 * and UnPack reads the base reply. When that read fails with an OperationException, the error is
 * relabeled as a folder creation error that names the path, and then it is thrown again.
 */
using System;
using Caltetix.Dpm.Communication;
using Caltetix.Dpm.Model;

namespace Caltetix.Dpm.Command
{
    /// <summary>
    /// 
    ///  DpmManager -> PCCommonAgent   Operation      : CreateFolderCmd
    ///     フォルダの作成を要求
    ///     
    ///     CreateFolderCommandProcess -> PCCommonAgent <-> CreateFolderCommandProcess
    /// 
    /// </summary>
    public class CreateFolderCommandProcessor : WinlinuxCommandProcessor
    {
        public CreateFolderCommandProcessor(CreateFolderCommand createFolderCommand)
            : base()
        {
            this.Command = createFolderCommand;
        }

        protected override void Pack(IConnection connect)
        {
            DpmLog.Trace.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.ENTER));

            CreateFolderCommand command = this.Command as CreateFolderCommand;

            if (string.IsNullOrEmpty(command.SendFolderPath))
            {
                // A null or empty path is reported through CheckParamWarnLog before the lock is
                // taken.
                CheckParamWarnLog(ResourceMessages.FOLDERPATH_NULLOREMPTY);
            }


            lock (connect)
            {
                base.Pack(connect);

                // The folder path is the only command-specific field.
                connect.WriteString(command.SendFolderPath, this.Command.IsOldApi);
                DpmLog.Trace.InfoFormat(ResourceMessages.GetMessageFromResource(ResourceMessages.CREATE_FOLDER), command.SendFolderPath);

                connect.WriteSerialEnd();

            }

            DpmLog.Trace.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.LEAVE));

        }

        protected override bool UnPack(IConnection connect)
        {
            DpmLog.Trace.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.ENTER));

            bool ret = false;
            lock (connect)
            {
                // Any OperationException from the base reply handling becomes the folder creation
                // error, whatever its original code was.
                try
                {
                    ret = base.UnPack(connect);
                }
                catch(OperationException err)
                {
                    CreateFolderCommand command = this.Command as CreateFolderCommand;
                    // Replace turns literal backslash-n pairs in the message text into real line
                    // breaks before the path is formatted in.
                    string strErrText = string.Format(ErrorMessage.GetErrorMessage(ErrorCode.RET_ERROR_FOLDER_MKDIR_7861).Replace("\\n", "\n"), command.SendFolderPath);
                    err.Error.ErrorCode = ErrorCode.RET_ERROR_FOLDER_MKDIR_7861;
                    err.Error.Message = strErrText;
                    // The same exception object is thrown again, now carrying the new code and
                    // message.
                    throw err;
                }
            }

            DpmLog.Trace.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.LEAVE));

            return ret;
        }

    }
}
