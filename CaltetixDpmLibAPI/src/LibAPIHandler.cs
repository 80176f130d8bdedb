/*
 * Turns each request body into a single command run against the deployment server. A command
 * number is read from the request stream through a LibAPIConnTunnel, GetLibAPICmd maps it to a
 * LibAPICmd object, and that object then reads its parameters, runs, and writes its reply on the
 * same tunnel. If no number can be read, the request is handled as a connection start by
 * LACInitConn. The session ID is bound to the thread and given to every command. A new session for
 * any command but SetEnd is answered as a session timeout, and SetEnd clears the session after its
 * reply. Every exception becomes an error reply before the stream is ended.
 */
using System;
using System.IO;
using System.Web;
using System.Web.SessionState;
using Caltetix.Dpm.Model;

namespace Caltetix.Dpm.LibAPI
{
    /// <summary>
    /// HTTP handler for library API requests.
    /// </summary>
    public class LibAPIHandler : IHttpHandler, IRequiresSessionState
    {
        #region Command numbers

        /// <summary>
        /// Command numbers sent by the client.
        /// </summary>
        private enum CmdNo
        {
            /// <summary>
            /// Values are the integers clients send, and GetLibAPICmd compares against them after
            /// casting, so renumbering a member changes which command an existing client reaches. 0
            /// has no case there, so it fails with error 7901.
            /// </summary>
            Unknown = 0,
            GetWebSvInfo = 1,
            GetDpmSvInfo = 2,
            GetTgtData = 3,
            GetSnrData = 4,
            CreatePrepFile = 5,
            CreateLinuxPrepFile = 6,
            ModifyESXParameterFile = 7,
            CreateComputer = 8,
            DeleteComputer = 9,
            GetSrvConnStatus = 10,
            SetEnd = 11,
            UpdatePrivilege = 12,
            CheckAdminPasswd = 13,
            StartPolling = 14,
            StopPolling = 15,
            GetPollingInfo = 16,
            AssignScenario = 17,
            ReleaseScenario = 18,
            ExecScenario = 19,
            InterruptScenario = 20,
            ResetErrStatus = 21,
            TgtPowerOn = 22,
            TgtShutdown = 23,
            TgtPowerForceOff = 24,
            TgtReboot = 25,
            GetScenarioStatus = 26,
            GetImageData = 27,
            CheckNetStatus = 28,
            DeleteTgtSpecInfo = 29,
            MoveGroup = 30,
            RenameGroup = 31,
            MoveComputer = 32,
            CreateScenario = 33,
            DeleteScenario = 34,
            CopyScenario = 35,
            UpdateAccount = 36,
            AddLicense = 37,
            DelLicense = 38,
            PrepfileCopy = 39,
            LicenseList = 40,
            GetFolderDetail = 41,
            FileOperation = 42,
            GetHWInfo = 43,
            GetImageNameList = 44,
            /// <summary>
            /// 45, 46 and 47 all map to LACCreateImage, which is given the number itself to tell
            /// the three apart.
            /// </summary>
            CreatePackageImageData = 45,
            CreateLinuxOSImageData = 46,
            CreateLinuxInstallParaImageData = 47,
            UpDateComputer = 48
        }
        #endregion

        #region IsReusable
        /// <summary>
        /// Whether the handler instance can be reused.
        /// </summary>
        public bool IsReusable
        {
            // Reuse across requests works here because the handler has no fields; all per-request
            // state lives in ProcessRequest locals.
            get { return true; }
        }
        #endregion

        #region Command lookup
        /// <summary>
        /// Creates the command object for a command number.
        /// </summary>
        /// <param name="CmdNumber">Command number</param>
        /// <returns>The command object.</returns>
        private LibAPICmd GetLibAPICmd(int? CmdNumber)
        {
           DpmLog.LibAPI.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.ENTER));
            LibAPICmd libapicmd = null;

            // Switching on a nullable int lets the null case stand beside the numbered ones.
            switch (CmdNumber)
            {
                // Null selects LACInitConn, the same class ProcessRequest runs when the command
                // number cannot be read.
                case null:
                    libapicmd = new LACInitConn();
                    break;
                case (int)CmdNo.GetWebSvInfo:
                    libapicmd = new LACGetWebSvInfo();
                    break;
                case (int)CmdNo.GetDpmSvInfo:
                    libapicmd = new LACGetDpmSvInfo();
                    break;
                case (int)CmdNo.GetTgtData:
                    libapicmd = new LACGetTgtData();
                    break;
                case (int)CmdNo.GetSnrData:
                    libapicmd = new LACGetSnrData();
                    break;
                case (int)CmdNo.CreatePrepFile:
                    libapicmd = new LACCreatePrepFile();
                    break;
                case (int)CmdNo.CreateLinuxPrepFile:
                    libapicmd = new LACCreateLinuxPrepFile();
                    break;
                case (int)CmdNo.ModifyESXParameterFile:
                    libapicmd = new LACModifyESXParameterFile();
                    break;
                case (int)CmdNo.CreateComputer:
                    libapicmd = new LACCreateComputer();
                    break;
                case (int)CmdNo.DeleteComputer:
                    libapicmd = new LACDeleteComputer();
                    break;
                case (int)CmdNo.GetSrvConnStatus:
                    libapicmd = new LACGetSrvConnStatus();
                    break;
                case (int)CmdNo.SetEnd:
                    libapicmd = new LACSetEnd();
                    break;
                case (int)CmdNo.UpdatePrivilege:
                    libapicmd = new LACUpdatePrivilege();
                    break;
                case (int)CmdNo.CheckAdminPasswd:
                    libapicmd = new LACCheckAdminPasswd();
                    break;
                case (int)CmdNo.StartPolling:
                    libapicmd = new LACStartPolling();
                    break;
                case (int)CmdNo.StopPolling:
                    libapicmd = new LACStopPolling();
                    break;
                case (int)CmdNo.GetPollingInfo:
                    libapicmd = new LACGetPollingInfo();
                    break;
                case (int)CmdNo.AssignScenario:
                    libapicmd = new LACAssignScenario();
                    break;
                case (int)CmdNo.ReleaseScenario:
                    libapicmd = new LACReleaseScenario();
                    break;
                case (int)CmdNo.ExecScenario:
                    libapicmd = new LACExecScenario();
                    break;
                case (int)CmdNo.InterruptScenario:
                    libapicmd = new LACInterruptScenario();
                    break;
                case (int)CmdNo.ResetErrStatus:
                    libapicmd = new LACResetErrStatus();
                    break;
                case (int)CmdNo.TgtPowerOn:
                    libapicmd = new LACTgtPowerOn();
                    break;
                case (int)CmdNo.TgtShutdown:
                    libapicmd = new LACTgtShutdown();
                    break;
                case (int)CmdNo.TgtPowerForceOff:
                    libapicmd = new LACTgtPowerForceOff();
                    break;
                case (int)CmdNo.TgtReboot:
                    libapicmd = new LACTgtReboot();
                    break;
                case (int)CmdNo.GetScenarioStatus:
                    libapicmd = new LACGetScenarioStatus();
                    break;
                case (int)CmdNo.CheckNetStatus:
                    libapicmd = new LACCheckNetStatus();
                    break;
                case (int)CmdNo.DeleteTgtSpecInfo:
                    libapicmd = new LACDeleteTgtSpecInfo();
                    break;
                case (int)CmdNo.MoveGroup:
                    libapicmd = new LACMoveGroup();
                    break;
                case (int)CmdNo.RenameGroup:
                    libapicmd = new LACRenameGroup();
                    break;
                case (int)CmdNo.MoveComputer:
                    libapicmd = new LACMoveComputer();
                    break;
                case (int)CmdNo.CreateScenario:
                    libapicmd = new LACCreateScenario();
                    break;
                case (int)CmdNo.DeleteScenario:
                    libapicmd = new LACDeleteScenario();
                    break;
                case (int)CmdNo.CopyScenario:
                    libapicmd = new LACCopyScenario();
                    break;
                case (int)CmdNo.UpdateAccount:
                    libapicmd = new LACUpdateAccount();
                    break;
                case (int)CmdNo.AddLicense:
                    libapicmd = new LACAddLicense();
                    break;
                case (int)CmdNo.DelLicense:
                    libapicmd = new LACDelLicense();
                    break;
                case (int)CmdNo.PrepfileCopy:
                    libapicmd = new LACPrepFileCopy();
                    break;
                case (int)CmdNo.LicenseList:
                    libapicmd = new LACGetLicenseList();
                    break;
                case (int)CmdNo.GetFolderDetail:
                    libapicmd = new LACFolderDetail();
                    break;
                case (int)CmdNo.FileOperation:
                    libapicmd = new LACFileOperation();
                    break;
                case (int)CmdNo.GetHWInfo:
                    libapicmd = new LACGetHWInfo();
                    break;
                case (int)CmdNo.GetImageNameList:
                    libapicmd = new LACGetImageNameList();
                    break;
                case (int)CmdNo.CreatePackageImageData:
                case (int)CmdNo.CreateLinuxOSImageData:
                case (int)CmdNo.CreateLinuxInstallParaImageData:
                    // The cast cannot throw here, because a matched case means CmdNumber holds 45,
                    // 46 or 47.
                    libapicmd = new LACCreateImage((int)CmdNumber);
                    break;
                case (int)CmdNo.UpDateComputer:
                    libapicmd = new LACUpdateComputerInfo();
                    break;
                default:
                    // ProcessRequest catches this and sends it as the error reply, so the LEAVE
                    // log line below is skipped for unknown numbers.
                    throw new InternalOperationException(DpmWebErrorCode.ERR_INVALIDCOMMAND);
            }
            DpmLog.LibAPI.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.LEAVE));
            return libapicmd;
        }
        #endregion

        #region Request processing
        /// <summary>
        /// Processes a library API request.
        /// </summary>
        /// <param name="context">HTTP context of the request.</param>
        public void ProcessRequest(HttpContext context)
        {
            DpmLog.LibAPI.Info(ResourceMessages.GetMessageFromResource(ResourceMessages.ENTER));
            // Declared outside the try so the SetEnd check after the catch blocks can still read
            // it. It stays null if the read fails.
            int? CmdNumber = null;
            LibAPICmd libapicmd = null;
            // Declared outside the try so the catch blocks and the EndStream call after them use
            // the same tunnel.
            LibAPIConnTunnel ConnTnl = null;

            try
            {
                // With no context, the request is only logged and returns without writing any
                // reply.
                if (context == null)
                {
                    DpmLog.LibAPI.Error(ResourceMessages.GetMessageFromResource(ResourceMessages.CONTEXTISNULL));
                    return;
                }

                // The session supplies the ID given to every command and the new-session check, so
                // a request without one fails with error 7890.
                if (context.Session == null)
                {
                    throw new InternalOperationException(DpmWebErrorCode.ERR_COMMON);
                }

                // The session ID is bound to the current thread and REQUEST_TYPE is recorded under
                // it before any command runs.
                JSOXThreadContext.BindToCurrentThread(context.Session.SessionID);
                JSOXThreadContext.Add(context.Session.SessionID, "REQUEST_TYPE", RequestType.LibrayApi);

                Stream inputStreame = context.Request.InputStream;
                Stream outputStreame = context.Response.OutputStream;

                // If either stream is missing, the request is logged and returns with no reply.
                if (inputStreame == null || outputStreame == null)
                {
                    DpmLog.LibAPI.Error(ResourceMessages.GetMessageFromResource(ResourceMessages.STREAMISNULL));
                    return;
                }

                // Parameter reads, replies and error replies all pass through this one tunnel.
                ConnTnl = new LibAPIConnTunnel(inputStreame, outputStreame);
                try
                {
                    CmdNumber = ConnTnl.ReadCmdInt();
                    DpmLog.LibAPI.InfoFormat(ResourceMessages.GetMessageFromResource(ResourceMessages.COMMANDNUMBER), CmdNumber);
                }
                catch (ApplicationException)
                {
                    // An ApplicationException while reading the number means a connection start.
                    // LACInitConn runs with the same session ID and server path, replies, and ends
                    // the stream here. It skips the timeout check and Recv, and the return also
                    // skips the SetEnd handling below.
                    DpmLog.LibAPI.Info(ResourceMessages.GetMessageFromResource(ResourceMessages.INIT));
                    libapicmd = new LACInitConn();
                    libapicmd.SessionID = context.Session.SessionID;
                    libapicmd.ServerPath = context.Server.MapPath("~/");
                    libapicmd.Exec();
                    libapicmd.Send(ConnTnl);
                    ConnTnl.EndStream();
                    DpmLog.LibAPI.Info(ResourceMessages.GetMessageFromResource(ResourceMessages.LEAVE));
                    return;
                }

                // An unknown number throws here, before the session check, so the client gets 7901
                // rather than a timeout.
                libapicmd = GetLibAPICmd(CmdNumber);
                DpmLog.LibAPI.InfoFormat("Command: {0}", libapicmd.GetType().Name);
                libapicmd.SessionID = context.Session.SessionID;
                // MapPath("~/") gives the physical root folder of the web application.
                libapicmd.ServerPath = context.Server.MapPath("~/");

                // IsNewSession is true when the session was created by this request, for example
                // after the previous one expired. Any command except SetEnd then fails with
                // CmdResult.SessionTimeOut (1) before its parameters are read. SetEnd is exempt so
                // a client can always end.
                if ((CmdNumber != (int)CmdNo.SetEnd) && context.Session.IsNewSession)
                {
                    DpmLog.LibAPI.Error(ResourceMessages.GetMessageFromResource(ResourceMessages.SESSIONTIMEOUT));
                    // The exception is built with an empty resource message, and its error code is
                    // then set to the timeout result the client checks for.
                    var ex = new InternalOperationException(ResourceMessages.EMPTY);
                    ex.Error.ErrorCode = (int)CmdResult.SessionTimeOut;
                    throw ex;
                }

                // The order is fixed: Recv reads the parameters from the request stream, Exec uses
                // them, and Send writes the result.
                libapicmd.Recv(ConnTnl);
                libapicmd.Exec();
                libapicmd.Send(ConnTnl);
            }
            catch (InternalOperationException ex)
            {
                // All three catch blocks reply through LibAPICmd.SendError, so a failure in
                // lookup, the timeout check, Recv, Exec or Send is reported on the tunnel instead
                // of leaving the response empty.
                LibAPICmd.SendError(ConnTnl, ex);
            }
            catch (OperationException ex)
            {
                LibAPICmd.SendError(ConnTnl, ex);
            }
            catch(Exception ex)
            {
                LibAPICmd.SendError(ConnTnl, ex);
            }
            // Runs on both the success and the error path. The connection-start path already ended
            // its own stream and returned.
            ConnTnl.EndStream();

            // This depends only on the command number, so the session is cleared after SetEnd even
            // when SetEnd itself failed.
            if (CmdNumber == (int)CmdNo.SetEnd)
            {
                context.Session.Clear();
            }

            DpmLog.LibAPI.Info(ResourceMessages.GetMessageFromResource(ResourceMessages.LEAVE));
        }
        #endregion
    }
}
