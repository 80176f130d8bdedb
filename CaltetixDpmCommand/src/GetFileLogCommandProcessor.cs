/*
 * Requests a page of file operation log entries and rebuilds them as a FileLogListInfo stored on
 * the command. Pack writes the base header, then action type, sort key, requested item count and
 * begin number as four integers, then the end marker. UnPack reads the base reply, a total count
 * and an entry count, then one fixed sequence of fields per entry, turning the numeric status into
 * a FileOperateType through ConvertFileType. Each method locks the connection for the whole
 * exchange so one message's fields stay together.
 */
using System;

using Caltetix.Dpm.Communication;
using Caltetix.Dpm.Model;
using System.IO;
using System.Web;

namespace Caltetix.Dpm.Command
{
    #region GetFileLogCommandProcessor
    /// <summary>
    /// getting files log Command Processor
    /// send request to server,recieve file log from server.
    /// </summary>
    public class GetFileLogCommandProcessor : WinlinuxCommandProcessor
    {
        #region public functions
        /// <summary>
        /// Constructor That contains the parameters.
        /// </summary>
        /// <param name="getfilelog"></param>
        public GetFileLogCommandProcessor(GetFileLogCommand getfilelog)
        {
            // Both overrides cast Command back to GetFileLogCommand, to read the paging fields and
            // to fill RecLogInfo.
            Command = getfilelog;
        }
        #endregion

        #region WinlinuxCommandProcessor メンバ
        /// <summary>
        /// send action type, sort key, requested item count and begin number
        /// </summary>
        /// <param name="connect">connection,</param>
        protected override void Pack(Caltetix.Dpm.Communication.IConnection connect)
        {
            DpmLog.Trace.Info(ResourceMessages.GetMessageFromResource(ResourceMessages.ENTER));

            // The four integers go out in the order action type, sort key, RequestItems, BeginNum;
            // the writes are positional, so swapping two of them changes the request.
            lock (connect)
            {
                //packet composition of common header
                base.Pack(connect);

                //send action type
                connect.WriteInt((Command as GetFileLogCommand).ActionType);

                //send sort key
                connect.WriteInt((Command as GetFileLogCommand).SortKey);

                //send RequestItems
                connect.WriteInt((Command as GetFileLogCommand).RequestItems);

                //send BeginNum
                connect.WriteInt((Command as GetFileLogCommand).BeginNum);

                //send end of sequence
                connect.WriteSerialEnd();
            }
            DpmLog.Trace.Info(ResourceMessages.GetMessageFromResource(ResourceMessages.LEAVE));
        }

        /// <summary>
        /// receive response message from server
        /// </summary>
        /// <param name="connect">connection</param>
        /// <returns>true:success</returns>
        protected override Boolean UnPack(Caltetix.Dpm.Communication.IConnection connect)
        {
            bool retUnpack = false;
            DpmLog.Trace.Info(ResourceMessages.GetMessageFromResource(ResourceMessages.ENTER));

            lock (connect)
            {
                retUnpack = base.UnPack(connect);
                if (retUnpack)
                {
                    FileLogListInfo fileLogList = new FileLogListInfo();
                    // TotalCount is stored as received; the next value, read with ReadPositiveInt,
                    // is the number of entries that follow in this reply and sizes the array, so a
                    // count of zero gives an empty LogInfos.
                    fileLogList.TotalCount = connect.ReadInt();
                    int iLogCount = connect.ReadPositiveInt();
                    DpmLog.Trace.Debug(String.Format(ResourceMessages.GetMessageFromResource(ResourceMessages.LOGCOUNT), iLogCount));
                    FileLogInfo[] infoFileLog = new FileLogInfo[iLogCount];

                    for (int i = 0; i < infoFileLog.Length; i++)
                    {
                        FileLogInfo FileInfo = new FileLogInfo();

                        // Entry fields are read positionally in this order: MAC, UUID, start and
                        // end time strings, status code, command line, error code, detail, machine
                        // name and result; MAC comes before UUID here, the reverse of the
                        // network-information request.
                        FileInfo.MacAddress = connect.ReadString(this.Command.IsOldApi);
                        FileInfo.UUID = connect.ReadString(this.Command.IsOldApi);
                        FileInfo.DateTime = connect.ReadString(this.Command.IsOldApi);
                        FileInfo.EndDateTime = connect.ReadString(this.Command.IsOldApi);
                        FileInfo.StatusKind = ConvertFileType(connect.ReadInt());
                        // The command line is read with ReadUTF8 under the IsOldApi flag, unlike
                        // the ReadString fields around it.
                        FileInfo.CmdLine = connect.ReadUTF8(this.Command.IsOldApi);
                        FileInfo.ErrorCode = connect.ReadInt();
                        FileInfo.DetailInfo = connect.ReadString(this.Command.IsOldApi);
                        FileInfo.MachineName = connect.ReadString(this.Command.IsOldApi);
                        // Result is always read with ReadUTF8(true), whatever Command.IsOldApi
                        // holds.
                        FileInfo.Result = connect.ReadUTF8(true);
                        // Index is the entry's position within this reply, 0 for the first,
                        // because i restarts at 0 for every reply.
                        FileInfo.Index = i;
                        infoFileLog[i] = FileInfo;
                    }
                    // The array is attached only after every entry has been read, so RecLogInfo
                    // receives the whole page at once.
                    fileLogList.LogInfos = infoFileLog;
                    (Command as GetFileLogCommand).RecLogInfo = fileLogList;
                    
                }
            }

            DpmLog.Trace.Info(ResourceMessages.GetMessageFromResource(ResourceMessages.LEAVE));
            return retUnpack;
        }
        #endregion

        #region private functions
        /// <summary>
        /// change the received type code to the file operation type
        /// </summary>
        /// <param name="iFileOpeType">received type code</param>
        /// <returns>filetype</returns>
        private FileOperateType ConvertFileType(int iFileOpeType)
        {
            // Codes other than 2, 3, 6 and 8 fall through to FILE_OTHER; for example, a received 3
            // becomes REQUEST_SUCCESSED and a received 5 becomes FILE_OTHER.
            FileOperateType FileType = FileOperateType.FILE_OTHER;
            switch (iFileOpeType)
            {
                case 2:
                    FileType = FileOperateType.UI_FILEOPERATE;
                    break;
                case 3:
                    FileType = FileOperateType.REQUEST_SUCCESSED;
                    break;
                case 6:
                    FileType = FileOperateType.REQUEST_FAILED;
                    break;
                case 8:
                    FileType = FileOperateType.REQUEST_PROGRESS;
                    break;

                default:
                    FileType = FileOperateType.FILE_OTHER;
                    break;
            }
            return FileType;
        }
        #endregion
    }
    #endregion
}
