/*
 * Handles a single-file upload into the "upload" folder under the web application's root, plus the
 * screen's initial breadcrumb. The "init" action looks up the computer named in extensionData and
 * returns only the breadcrumb path as JSON. The "fileupload" action takes the first posted file,
 * keeps only its bare file name, and checks that the resolved target stays inside the upload
 * folder. It refuses or replaces an existing file depending on the samenamefilecheckbox field,
 * then saves the file and answers with plain "OK". Errors raised during an upload are turned into
 * client-side exception JSON by Page_Error; errors from other actions go to the base handler.
 */
using System;
using System.Collections;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.SessionState;
using log4net;
using log4net.Config;
using Caltetix.Dpm.Model;
using Caltetix.Dpm;
using WebConsole.Common.Serialize;
using System.IO;
using Resources;
using WebConsole.Dpm.Util;
using System.Threading;
using System.Security.Principal;
using WebConsole.Dpm.Business;

namespace WebConsole.Dpm.WebPage
{
    /// <summary>
    /// サーバへのファイルのアＰ
    /// </summary>
    public partial class Resource_Computer_Action_ComputerFileUpLoadAction : SSCPage
    {
        #region Property

        /// <summary>
        /// ロガー
        /// </summary>
        private static ILog logger = DpmLog.WebConsole;

        /// <summary>
        /// ページ名
        /// </summary>
        private static readonly string pageName = typeof(Resource_Computer_Action_ComputerFileUpLoadAction).Name;

        /// <summary>
        /// Caption
        /// </summary>
        private string caption = Resources.Message.DPM.Global.Title_FileOperation;

        private ComputerIdentifier ide;

        #endregion

        #region Control Method

        /// <summary>
        /// Page_Load
        /// </summary>
        /// <param name="sender">送信者</param>
        /// <param name="e">引数</param>
        protected void Page_Load(object sender, EventArgs e)
        {
            logger.InfoFormat("Enter : {0}.Page_Load", this.GetType().Name);
            logger.DebugFormat("Page_Load.Request[\"action\"] = {0}", Request["action"]);
            // The action value is the only thing that picks the path. Any value other than "init"
            // or "fileupload", including null, is logged with its value, and no response body is
            // written.
            string action = Request["action"];
            switch (action)
            {
                case "init":
                    this.Initialize();
                    break;
                case "fileupload":
                    this.Execute();
                    break;
                default:
                    logger.WarnFormat("Request[\"action\"] is error. Value : {0}.", Request["action"] == null ? "null" : Request["action"]);
                    break;
            }
            logger.InfoFormat("Exit : {0}.Page_Load", this.GetType().Name);
        }

        #endregion

        #region Init Method

        /// <summary>
        /// 初期化
        /// </summary>
        private void Initialize()
        {
            logger.DebugFormat("Enter : {0}.Initialize", this.GetType().Name);

            Hashtable datas = new Hashtable();

            // コンピュータIDを取得する
            string computerId = Request["extensionData"];
            ide = new ComputerIdentifier(computerId);
            // An empty id is rejected with code 7890 before the computer lookup.
            if (string.IsNullOrEmpty(computerId))
            {
                logger.Error("computerID is null");
                throw new InternalOperationException(DpmWebErrorCode.ERR_COMMON);
            }

            // コンピュータ情報を取得する
            IComputerInfo computerInfo = DpmAPIManager.GetAPI(this.Session.SessionID).Resource.GetTargetInfo(ide.UUID, ide.MACAddress, GetPowerStatusKind.ExceptionStatus, 1);
            // A nonzero ErrorCode on the returned machine info is raised as an OperationException
            // that carries that code and message, so the client sees the server's own error.
            if (computerInfo.MachineInfo.ErrorCode != 0)
            {
                throw new OperationException(computerInfo.MachineInfo.ErrorCode, computerInfo.MachineInfo.ErrorMessage);
            }

            // Unlike the hotfix page, the raw extensionData from the request is passed through
            // here instead of an id rebuilt from the machine info.
            string nodepath = DPMUtility.GetActinSelectedUrl(computerInfo.MachineInfo.ComputerName, Request["parentID"], Request["extensionData"], "Resource/Computer/ComputerDetail.aspx", "Resource/Computer/Action/ComputerDetailAction.aspx");
            datas.Add("nodepath", DPMUtility.GetNodepath(Request["parentID"], ComputerUtility.GetComputerDisplayName(computerInfo), nodepath, caption, "void(0)"));
            Response.Write(JsonSerializer.Instance.ToJson(datas));
            logger.DebugFormat("Exit : {0}.Initialize", this.GetType().Name);
        }

        #endregion

        #region Upload

        /// <summary>
        /// ファイルアップ
        /// </summary>
        private void Execute()
        {
            logger.DebugFormat("Enter : {0}.Execute", this.GetType().Name);

            Hashtable datas = new Hashtable();


            // GetImoprtFile throws before any path is computed if nothing usable was posted.
            HttpPostedFile imoprtFile = this.GetImoprtFile();
            string path = Server.MapPath("~/");
            string tmepFolder = string.Empty;
            logger.InfoFormat("Server.MapPath path is {0} ", path);

            // Only the last segment of the client-supplied name is kept, for example
            // "C:\docs\a.txt" becomes "a.txt".
            string fileName = Path.GetFileName(imoprtFile.FileName);
            tmepFolder = "upload";

            logger.InfoFormat("FileName : {0}", fileName);

            string uploadFolder = Path.GetFullPath(Path.Combine(path, tmepFolder));
            // An empty name, such as one that ends in a separator, is rejected with the same code
            // as a missing file.
            if (string.IsNullOrEmpty(fileName))
            {
                throw new InternalOperationException(DpmWebErrorCode.ERR_FILEUPLOAD_FILENOTFOUND_ERROR);
            }
            string savePath = Path.GetFullPath(Path.Combine(uploadFolder, fileName));
            string uploadFolderPrefix = uploadFolder.EndsWith(Path.DirectorySeparatorChar.ToString()) ? uploadFolder : uploadFolder + Path.DirectorySeparatorChar;
            // The check runs on the fully resolved path. A name of ".." resolves to "C:\site",
            // which lacks the prefix and is refused with 7935. The comparison ignores case,
            // matching how Windows treats paths.
            if (!savePath.StartsWith(uploadFolderPrefix, StringComparison.OrdinalIgnoreCase))
            {
                throw new InternalOperationException(DpmWebErrorCode.ERR_FILEUPLOAD_FILENOTFOUND_ERROR);
            }

            //チェック
            if (File.Exists(savePath) && string.IsNullOrEmpty(Request["samenamefilecheckbox"]))
            {
                // An existing file with no samenamefilecheckbox value is refused with 7934, and
                // nothing is written.
                throw new InternalOperationException(DpmWebErrorCode.ERR_FILEUPLOAD_EXISTED_ERROR);
            }

            // Only the value "1" deletes the old file first. Any other non-empty value skips both
            // this branch and the check above and goes straight to SaveAs.
            if (Request["samenamefilecheckbox"] == "1" && File.Exists(savePath))
            {
                File.Delete(savePath);
            }

            imoprtFile.SaveAs(savePath);

            // Success is reported as plain text, not JSON. Failures never reach this line, because
            // they leave by exception and are answered by Page_Error.
            this.Response.Write("OK");
            logger.DebugFormat("Exit : {0}.Execute", this.GetType().Name);
        }

        /// <summary>
        /// インポート用ファイルを取得する
        /// </summary>
        /// <returns>HttpPostedFile</returns>
        private HttpPostedFile GetImoprtFile()
        {
            // Only the first posted file is used, and any further files in the request are
            // ignored.
            if (Request.Files.Count <= 0)
            {
                throw new InternalOperationException(DpmWebErrorCode.ERR_FILEUPLOAD_FILENOTFOUND_ERROR);
            }

            HttpPostedFile imoprtFile = Request.Files.Get(0);
            // A part that is present but has zero length counts as missing, with the same code
            // 7935.
            if (imoprtFile == null || imoprtFile.ContentLength <= 0)
            {
                throw new InternalOperationException(DpmWebErrorCode.ERR_FILEUPLOAD_FILENOTFOUND_ERROR);
            }

            return imoprtFile;
        }

        #endregion

        #region Control Overwrite Method

        /// <summary>
        /// エラーイベント
        /// </summary>
        /// <param name="sender">送信者</param>
        /// <param name="e">引数</param>
        protected void Page_Error(object sender, EventArgs e)
        {
            logger.DebugFormat("Enter : {0} :: Page_Error", pageName);
            // This special handling applies only to the upload action. The base Page_Error handles
            // errors from "init" and any other action.
            if ("fileupload".Equals(Request["action"]))
            {
                // エラーハンドリング
                Exception exception = this.Server.GetLastError();
                if (exception == null)
                {
                    logger.DebugFormat("Exit : {0} :: Page_Error because exception is null", pageName);
                    return;
                }

                // A ThreadAbortException is cleared without pushing any client error.
                if (exception is ThreadAbortException)
                {
                    Server.ClearError();
                    return;
                }

                // An access failure logs the user out of the console and clears the error without
                // writing an error response.
                if (exception is UnauthorizedAccessException)
                {
                    LogOnManager.DPMLogout();
                    Server.ClearError();
                    logger.DebugFormat("Exit : {0} :: Page_Error because UnauthorizedAccessException", pageName);
                    return;
                }

                if (exception is HttpException)
                {
                    HttpException httpException = (HttpException)exception;
                    // An HttpException carrying this exact ErrorCode is reported as error 7933
                    // instead of its own message. Other HttpExceptions fall through to the generic
                    // conversion below.
                    if (httpException.ErrorCode == -2147467259)
                    {
                        SSCExceptionHandler.Instance.Push(DPMUtility.ConvertToClientException(DpmWebErrorCode.ERR_FILEUPLOAD_SIZE_ERROR.ToString(), new InternalOperationException(DpmWebErrorCode.ERR_FILEUPLOAD_SIZE_ERROR)));
                        Server.ClearError();
                        this.ExitSSCExceptionByJson(false,false);
                        return;
                    }
                }

                // Every remaining exception is converted as-is, and the error is cleared so that
                // ASP.NET does not render its own error page.
                SSCExceptionHandler.Instance.Push(DPMUtility.ConvertToClientException(exception));
                Server.ClearError();

                this.ExitSSCExceptionByJson(false, false);
            }
            else
            {
                base.Page_Error(sender, e);
            }

            logger.DebugFormat("Exit : {0} :: Page_Error", pageName);
        }

        #endregion
    }

}
