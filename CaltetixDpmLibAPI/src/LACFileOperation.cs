/*
 * Sends a file operation to a managed computer and returns a callback ID. Recv reads a long fixed
 * sequence of options, plus the file's bytes, into one file-info object. Exec validates it, may
 * first store the bytes in the server's upload folder, then passes the object to the session's
 * remote API. Send returns the result and the ID from that call. When the bytes are stored,
 * SaveFile rewrites the object's source path to point at the stored copy, so the remote call sees
 * the upload path rather than the client's path.
 */
using System;
using System.Web;
using Caltetix.Dpm.Model;
using WebConsole.Common.Util;
using System.IO;
namespace Caltetix.Dpm.LibAPI
{
	/// <summary>
	/// LACFileOperationクラスは、ファイル操作LibAPIコマンドデータです。
	/// </summary>
    public class LACFileOperation : LibAPICmd
    {
        /// <summary>
        /// This limit is passed to CheckParaLength for the name of the file to run from a zip
        /// source. The parameter string is checked against EXECUTEPARAMETERLENGTH instead.
        /// </summary>
        private const int EXECUTEFILELENGTH = 256;
        private const int EXECUTEPARAMETERLENGTH = 1024;

        private int _webResult;

        /// <summary>
        /// Set from the return value of ExecFileSystem in Exec and sent after the result. It stays
        /// 0 if Exec never reaches that call.
        /// </summary>
        private int _callBackID = 0;

        private IComputerFileInfo computerinfor;

        /// <summary>
        /// ファイル操作LibAPIコマンド受信処理です。
        /// </summary>
        /// <param name="ConnTunnel">Socket通信データをWriteとReadするためのLibAPI通信用のクラスです。</param>
        public override void Recv(LibAPIConnTunnel ConnTunnel)
        {
            DpmLog.LibAPI.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.ENTER));

            // Recv param
            computerinfor = new ComputerFileInfo();
            // Nineteen values arrive in a fixed order that must match the client exactly. The two
            // enum fields are plain int casts, and the byte array comes last.
            lock (ConnTunnel)
            {
                computerinfor.UUID = ConnTunnel.ReadUTF8();
                computerinfor.MAC = ConnTunnel.ReadUTF8();
                computerinfor.FilePathSrc = ConnTunnel.ReadUTF8();
                computerinfor.FilePathDest = ConnTunnel.ReadUTF8();
                computerinfor.OperateType = (FileOperateType)ConnTunnel.ReadInt();
                computerinfor.Compress = ConnTunnel.ReadBoolean();
                computerinfor.Replace = ConnTunnel.ReadBoolean();
                computerinfor.Encryption = ConnTunnel.ReadBoolean();
                computerinfor.Delete = ConnTunnel.ReadBoolean();
                computerinfor.SameNameDelete = ConnTunnel.ReadBoolean();
                computerinfor.OSType = (FileOSType)ConnTunnel.ReadInt();
                computerinfor.AccessSetFlag = ConnTunnel.ReadBoolean();
                computerinfor.UserName = ConnTunnel.ReadUTF8();
                computerinfor.Execute = ConnTunnel.ReadBoolean();
                computerinfor.Parameter = ConnTunnel.ReadUTF8();
                computerinfor.ExecuteFileName = ConnTunnel.ReadUTF8();
                computerinfor.AccessValue1 = ConnTunnel.ReadInt();
                computerinfor.AccessValue2 = ConnTunnel.ReadInt();
                
                computerinfor.DataByte = ConnTunnel.ReadByteArray();
            }

            DpmLog.LibAPI.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.LEAVE));
        }

        /// <summary>
        /// ファイル操作LibAPIコマンド実行処理です。
        /// </summary>
        public override void Exec()
        {
            DpmLog.LibAPI.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.ENTER));

            // Validation runs first, so a bad zip execution request fails before any file is
            // written to the upload folder.
            CheckParam();

            // When Delete is set, the received bytes are saved on the server before the remote
            // call and FilePathSrc is switched to the saved path. Otherwise FilePathSrc is passed
            // on as the client sent it.
            if (computerinfor.Delete)
            {
                //ファイルをアップロードディレクトリに保存
                SaveFile(computerinfor);
            }

            _callBackID = DpmAPIManager.GetAPI(SessionID).Remote.ExecFileSystem(computerinfor);

            // 応答メッセージは現状使用せず
            _webResult = (int)LibAPIRetCode.LAE_Success;

            DpmLog.LibAPI.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.LEAVE));
        }

        /// <summary>
        /// ファイル操作LibAPIコマンド送信処理です。
        /// </summary>  
        /// <param name="ConnTunnel">Socket通信データをWriteとReadするためのLibAPI通信用のクラスです。</param>
        public override void Send(LibAPIConnTunnel ConnTunnel)
        {
            DpmLog.LibAPI.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.ENTER));

            // Send response
            lock (ConnTunnel)
            {
                ConnTunnel.WriteInt(_webResult);
                ConnTunnel.WriteInt(_callBackID);
            }

            DpmLog.LibAPI.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.LEAVE));
        }

        private void SaveFile(IComputerFileInfo icm)
        {
            DpmLog.LibAPI.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.ENTER));

            string uploadFilePath = GetUploadFilePath(icm.FilePathSrc);

            // If a file of the same name already exists, it is kept and 7934 is thrown unless
            // SameNameDelete is set. With SameNameDelete set, the existing file is removed and
            // replaced with the received bytes.
            if (System.IO.File.Exists(uploadFilePath) && !icm.SameNameDelete)
            {
                throw new InternalOperationException(DpmWebErrorCode.ERR_FILEUPLOAD_EXISTED_ERROR);
            }

            if (System.IO.File.Exists(uploadFilePath) && icm.SameNameDelete)
            {
                System.IO.File.Delete(uploadFilePath);
            }
            System.IO.File.WriteAllBytes(uploadFilePath, icm.DataByte);
            icm.FilePathSrc = uploadFilePath.Replace("\\", "/");

            DpmLog.LibAPI.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.LEAVE));
        }

        private string GetUploadFilePath(string filePathSrc)
        {
            // This is the normalised upload folder with exactly one trailing separator, so the
            // prefix test below cannot match a sibling folder such as "upload2".
            string uploadDir = Path.GetFullPath(this.ServerPath + "upload").TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
            // The client's path is the managed side's: cut at its last separator, '/' or '\'.
            string filePath = this.ServerPath + "upload" + filePathSrc.Substring(filePathSrc.LastIndexOfAny(new[] { '/', '\\' }));
            string fullPath = Path.GetFullPath(filePath);
            if (!fullPath.StartsWith(uploadDir, StringComparison.OrdinalIgnoreCase)
                || !string.Equals(Path.GetDirectoryName(fullPath).TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar, uploadDir, StringComparison.OrdinalIgnoreCase))
            {
                throw new OperationException(7947, ErrorMessage.GetErrorMessage(7947));
            }
            return filePath;
        }

        private void CheckParam()
        {
            // These checks apply only when Execute is set and the source has a ".zip" extension in
            // any letter case; other requests pass unchecked. The order decides which code is
            // reported: a missing name gives 7946, then name length gives 7944, then a name
            // starting with "/", "./" or "../" gives 7947, then a non-empty parameter over its
            // limit gives 7945.
            if (computerinfor.Execute
                && Path.GetExtension(computerinfor.FilePathSrc).Equals(".zip", StringComparison.CurrentCultureIgnoreCase))
            {
                if (string.IsNullOrEmpty(computerinfor.ExecuteFileName))
                {
                    throw new OperationException(DpmWebErrorCode.ERR_ZIPFILEERROR_ERROR, ErrorMessage.GetErrorMessage(DpmWebErrorCode.ERR_ZIPFILEERROR_ERROR));
                }

                if (!CommonUtility.CheckParaLength(computerinfor.ExecuteFileName, EXECUTEFILELENGTH))
                {
                    throw new OperationException(DpmWebErrorCode.ERR_EXECUTEFILELENGTH_ERROR, ErrorMessage.GetErrorMessage(DpmWebErrorCode.ERR_EXECUTEFILELENGTH_ERROR));
                }

                if (!string.IsNullOrEmpty(computerinfor.ExecuteFileName))
                {
                    if (computerinfor.ExecuteFileName.IndexOf("/") == 0 || computerinfor.ExecuteFileName.IndexOf("./") == 0 || computerinfor.ExecuteFileName.IndexOf("../") == 0)
                    {
                        throw new OperationException(DpmWebErrorCode.ERR_EXECUTEFILE_INVALID, ErrorMessage.GetErrorMessage(DpmWebErrorCode.ERR_EXECUTEFILE_INVALID));
                    }
                }

                if (!string.IsNullOrEmpty(computerinfor.Parameter) && !CommonUtility.CheckParaLength(computerinfor.Parameter, EXECUTEPARAMETERLENGTH))
                {
                    throw new OperationException(DpmWebErrorCode.ERR_PARAMETMERLENGTH_ERROR, ErrorMessage.GetErrorMessage(DpmWebErrorCode.ERR_PARAMETMERLENGTH_ERROR));
                }
            }
        }
    }
}
