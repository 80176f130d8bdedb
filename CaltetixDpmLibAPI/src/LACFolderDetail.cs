/*
 * Lists the entries of one folder on a managed computer. Recv reads the computer's UUID and MAC,
 * the folder path and a sort key. Exec asks the session's remote API for that folder's file
 * information and throws 7890 when none comes back. Send writes the result followed by every
 * entry, reading the object Exec stored, so Send relies on Exec having succeeded.
 */
using System;

using Caltetix.Dpm.Model;
using WebConsole.Common.Util;

namespace Caltetix.Dpm.LibAPI
{
	/// <summary>
	/// LACFolderDetailクラスは、フォルダルート配下のファイル情報取得LibAPIコマンドデータです。
	/// </summary>
    public class LACFolderDetail : LibAPICmd
    {
        private IComputerFileInfo fileinfo;
        private string uuid;
        private string mac;
        private string folderpath;
        private int sortkey;

        private int _webResult;

        /// <summary>
        /// フォルダルート配下のファイル情報取得LibAPIコマンド受信処理です。
        /// </summary>
        /// <param name="ConnTunnel">Socket通信データをWriteとReadするためのLibAPI通信用のクラスです。</param>
        public override void Recv(LibAPIConnTunnel ConnTunnel)
        {
            DpmLog.LibAPI.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.ENTER));

            // Recv param
            lock (ConnTunnel)
            {
                uuid = ConnTunnel.ReadUTF8();
                mac = ConnTunnel.ReadUTF8();
                folderpath = ConnTunnel.ReadUTF8();
                sortkey = ConnTunnel.ReadInt();

            }

            DpmLog.LibAPI.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.LEAVE));
        }

        /// <summary>
        /// フォルダルート配下のファイル情報取得LibAPIコマンド実行処理です。
        /// </summary>
        public override void Exec()
        {
            DpmLog.LibAPI.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.ENTER));

            // The client's sort key is passed through as it arrives, while the other two numeric
            // arguments are fixed at 0 for every request.
            fileinfo = DpmAPIManager.GetAPI(SessionID).Remote.GetFileSystem(uuid, mac, folderpath, 0, sortkey, 0);

            if (fileinfo != null)
            {
                _webResult = (int)LibAPIRetCode.LAE_Success;
            }
            else
            {
                OperationException operationException = new InternalOperationException(DpmWebErrorCode.ERR_COMMON);
                DpmLog.LibAPI.Error(Convert.ToString(operationException.Error.ErrorCode) + ResourceMessages.SPLITCOLON + operationException.Error.Message);
                throw operationException;
            }
            DpmLog.LibAPI.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.LEAVE));
        }

        /// <summary>
        /// フォルダルート配下のファイル情報取得LibAPIコマンド送信処理です。
        /// </summary>
        /// <param name="ConnTunnel">Socket通信データをWriteとReadするためのLibAPI通信用のクラスです。</param>
        public override void Send(LibAPIConnTunnel ConnTunnel)
        {
            DpmLog.LibAPI.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.ENTER));

            lock (ConnTunnel)
            {
                // Send response
                ConnTunnel.WriteInt(_webResult);
                // The reply layout is the result, the entry count, then for each entry the name,
                // the type as an int, the size as a 64-bit integer and the update time as a
                // string. Two entries give 0, 2, then two groups of four fields; an empty folder
                // gives just 0 and 0.
                int i = fileinfo.FileInfoList.Count;
                ConnTunnel.WriteInt(i);
                for (int j = 0; j < i;j++ )
                {
                    FileInfor tempInfor = fileinfo.FileInfoList[j];
                    ConnTunnel.WriteUTF8(tempInfor.Name);
                    ConnTunnel.WriteInt((int)tempInfor.FileType);
                    ConnTunnel.WriteInt64(tempInfor.Size);
                    ConnTunnel.WriteUTF8(tempInfor.UpdateTime);
                }
            }

            DpmLog.LibAPI.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.LEAVE));
        }
    }
}
