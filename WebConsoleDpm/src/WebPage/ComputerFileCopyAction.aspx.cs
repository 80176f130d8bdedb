/*
 * Serves the file-copy form for one computer. A request without "submit" returns JSON with the
 * menu, the node path, the uploaded file's server path and the computer's display name. A request
 * with "submit" builds an IComputerFileInfo from the posted fields and hands it to the remote
 * ExecFileSystem call. Page_Load must run first because it fills ide from extensionData, and both
 * Initialize and Execute read that identifier. Execute checks the execute-file name and parameter
 * only when execution is requested, then GetComputerInfo adds the access-right fields, choosing
 * Windows or Linux from the posted allowed flags.
 */
using log4net;
using System;
using System.Collections;
using System.Web.SessionState;
using Caltetix.Dpm;
using Caltetix.Dpm.Model;
using WebConsole.Dpm.Util;
using Resources;
using WebConsole.Common.Serialize;
using WebConsole.Common.Util;
using WebConsole.Dpm.WebPage;

namespace WebConsole.Dpm.WebPage
{
    public partial class Resource_Computer_Action_ComputerFileCopyAction
        : SSCPage, IRequiresSessionState
    {
        /// <summary>
        /// Shared logger for all requests to this page; it only receives enter/exit and error
        /// lines.
        /// </summary>
        private static ILog logger = DpmLog.WebConsole;
        /// <summary>
        /// Limit given to CommonUtility.CheckParaLength for the execute file name; it is only
        /// checked when the execute checkbox is set.
        /// </summary>
        private const int EXECUTEFILELENGTH = 256; //Exec Dfile name length 
        /// <summary>
        /// Limit given to CommonUtility.CheckParaLength for the execute parameter, under the same
        /// condition as the file name limit.
        /// </summary>
        private const int EXECUTEPARAMETERLENGTH = 1024; //Exec paramter length
        /// <summary>
        /// Used as the last, unlinked element of the node path built in Initialize, whichever
        /// branch is taken.
        /// </summary>
        private string caption = Resources.Message.DPM.Global.Title_FileOperation;

        /// <summary>
        /// Parsed from extensionData in Page_Load; its UUID and MACAddress feed both the lookup in
        /// Initialize and the request in Execute, so it is null until Page_Load has run.
        /// </summary>
        private ComputerIdentifier ide = null;

        /// <summary>
        /// ページロードイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Page_Load(object sender, System.EventArgs e)
        {
            //enter method
            logger.InfoFormat("Enter : {0}.Page_Load", this.GetType().Name);

            logger.DebugFormat("Page_Load.Request[\"action\"] = {0}",
                                                Request["action"]);
            string strAction = Request["action"];
            string extensionData = Request["extensionData"];
            ide = new ComputerIdentifier(extensionData);
            // An empty extensionData stops the request with InternalOperationException before any
            // API call, although the identifier above has already been built from the same value.
            if (string.IsNullOrEmpty(extensionData))
            {
                logger.Error("computerID is null");
                throw new InternalOperationException(DpmWebErrorCode.ERR_COMMON);
            }

            // Any non-empty "submit" value selects the post path; a missing or empty one returns
            // the form data instead.
            if (string.IsNullOrEmpty(Request["submit"]))
            {
                //page init
                Initialize();
            }
            else
            {
                //Post data functions
                Execute();
            }

            //exit method
            logger.InfoFormat("Exit : {0}.Page_Load", this.GetType().Name);
        }

        /// <summary>
        /// Form初期化
        /// </summary>
        private void Initialize()
        {
            //enter method
            logger.DebugFormat("Enter : {0}.Initialize", this.GetType().Name);

            // Collects every value the client needs; it is serialized once at the end as a single
            // JSON object.
            Hashtable jsonHash = new Hashtable();

            //组装Dpm坏境下的刷新菜单
            SSCMenu configurationMenu =
                CustomConfigManager.Instance.CreateMenuByLicense(
                                                   "Resource",
                                                   "ComputerFileCopy",
                                                   "Configuration",
                                                   CurrentLicenseValue,
                                                   Resources.Messages.ResourceManager
                                                             );
            jsonHash.Add("ConfigurationMenu",
                                       configurationMenu);

            // Looks up the target by UUID and MAC. A nonzero MachineInfo.ErrorCode becomes an
            // OperationException carrying the returned message, so the display name below is only
            // read after a successful lookup.
            IComputerInfo computerInfo = DpmAPIManager.GetAPI(Session.SessionID).Resource.GetTargetInfo(ide.UUID, ide.MACAddress, GetPowerStatusKind.None, 1);
            if (computerInfo.MachineInfo.ErrorCode != 0)
            {
                throw new OperationException(computerInfo.MachineInfo.ErrorCode, computerInfo.MachineInfo.ErrorMessage);
            }
            string computername = ComputerUtility.GetComputerDisplayName(computerInfo);

            // When the page is opened from a computer group, the node path holds only the caption.
            // Otherwise it also holds the computer name, linked through actionSelectedUrl, which
            // is built from the name, parentID, extensionData and the two detail page paths.
            if ("ComputerGroup".Equals(Request["from"]))
            {
                jsonHash.Add("nodepath",
                            DPMUtility.GetNodepath(Request["parentID"],
                                                    caption,
                                                    "void(0)"));
            }
            else
            {
                string actionSelectedUrl = DPMUtility.GetActinSelectedUrl(
                            computername,
                            Request["parentID"],
                            Request["extensionData"],
                            "Resource/Computer/ComputerDetail.aspx",
                            "Resource/Computer/Action/ComputerDetailAction.aspx");
                jsonHash.Add("nodepath",
                            DPMUtility.GetNodepath(
                                                Request["parentID"],
                                                computername,
                                                actionSelectedUrl,
                                                caption,
                                                "void(0)"));
            }

            //文件路径
            string filepath = Request["path"];
            // Turns the posted path into a path under the application's upload folder, keeping
            // only the text from the last slash on. Example: "tmp/a/setup.exe" has its last slash
            // at index 5, so it becomes "/setup.exe", and with "upload" gives root +
            // "upload/setup.exe". "setup.exe" has no slash and gets "upload/" instead, giving the
            // same result.
            if (!string.IsNullOrEmpty(filepath))
            {
                string uploadparentpath = Server.MapPath("~/");
                string uploadpath = string.Empty;
                // A path whose only slash is at index 0, such as "/setup.exe", fails this test,
                // keeps its slash and is appended after "upload/".
                if (filepath.LastIndexOf("/") > 0)
                {
                    filepath = filepath.Substring(filepath.LastIndexOf("/"));
                    uploadpath = "upload";
                }
                else
                {
                    uploadpath = "upload/";
                }

                filepath = uploadparentpath + uploadpath + filepath;
            }
            else
            {
                // A missing or empty path still adds the "path" key, with an empty value.
                filepath = string.Empty;
            }
            
            jsonHash.Add("path", filepath);

            //传到客户端显示用的机器名
            jsonHash.Add("computerName", computername);

            //Json transform
            Response.Write(JsonSerializer.Instance.ToJson(jsonHash));

            //exit method
            logger.DebugFormat("Exit : {0}.Initialize", this.GetType().Name);
        }

        /// <summary>
        /// Form提交
        /// </summary>
        private void Execute()
        {
            //enter method
            logger.DebugFormat("Enter : {0}.Execute",this.GetType().Name);

            // No entries are added to jsonHash in this method, so the response is always the
            // serialized empty table; errors reach the client only as the exceptions thrown below.
            Hashtable jsonHash = new Hashtable();

            // Source and destination paths are taken as posted. Each checkbox flag is true only
            // for the exact value "1", so a missing field or any other value gives false.
            IComputerFileInfo computerinfor = new ComputerFileInfo();
            computerinfor.UUID = ide.UUID;
            computerinfor.MAC = ide.MACAddress;
            //get WindowsFile FilePathSrc
            computerinfor.FilePathSrc = Request["SrcPath"];
            // get WindowsFile FilePathDest
            computerinfor.FilePathDest = Request["DestPath"];
            //get OperateType
            computerinfor.OperateType = FileOperateType.Copy;
            //get WindowsFile Compress CheckBox 
            computerinfor.Compress = Request["compresscheckbox"] == "1" ? true : false;
            //get WindowsFile Replace CheckBox
            computerinfor.Replace = Request["replacecheckbox"] == "1" ? true : false;
            //get WindowsFile Encryption CheckBox
            computerinfor.Encryption = Request["encryptioncheckbox"] == "1" ? true : false;
            //get WindowsFile Delete CheckBox
            computerinfor.Delete = Request["deletecheckbox"] == "1" ? true : false;
            //get WindowsFile Execute CheckBox
            computerinfor.Execute = Request["Execheckbox"] == "1" ? true : false;
            // Missing or empty fields become string.Empty, so the checks below and the request
            // object never receive null.
            string execFileName = string.IsNullOrEmpty(Request["ExecuteFileName"]) ? string.Empty : Request["ExecuteFileName"];
            string param = string.IsNullOrEmpty(Request["Parameter"]) ? string.Empty : Request["Parameter"];

            // Validation runs only when execution is requested. Otherwise the name and parameter
            // skip these checks but are still copied into the request.
            if (computerinfor.Execute)
            {
                //Param Length Check
                if (!CommonUtility.CheckParaLength(execFileName, EXECUTEFILELENGTH))
                {
                    //Maximum length of execution file name over
                    throw new OperationException(
                        DpmWebErrorCode.ERR_EXECUTEFILELENGTH_ERROR,
                        ErrorMessage.GetErrorMessage(DpmWebErrorCode.ERR_EXECUTEFILELENGTH_ERROR));
                }
                if (!CommonUtility.CheckParaLength(param, EXECUTEPARAMETERLENGTH))
                {
                    //Maximum length of parameter over
                    throw new OperationException(
                        DpmWebErrorCode.ERR_PARAMETMERLENGTH_ERROR,
                        ErrorMessage.GetErrorMessage(DpmWebErrorCode.ERR_PARAMETMERLENGTH_ERROR));
                }

                // IndexOf(...) == 0 tests for a prefix, so names starting with "/", "./" or "../"
                // are rejected. Example: "../tools/run.bat" fails with 7947, while "tools/run.bat"
                // passes.
                if (execFileName.IndexOf("/") == 0 || execFileName.IndexOf("./") == 0 || execFileName.IndexOf("../") == 0)
                {
                    //文件执行失败：执行文件所在目录必须为管理主机下相对于%SystemRoot%的路径
                    throw new OperationException(
                        DpmWebErrorCode.ERR_EXECUTEFILE_INVALID,
                        ErrorMessage.GetErrorMessage(DpmWebErrorCode.ERR_EXECUTEFILE_INVALID));
                }
            }

            //get ComputerFile ExecuteFileName
            computerinfor.ExecuteFileName = execFileName;
            //get ComputerFile Parameter
            computerinfor.Parameter = param;

            // Client OS
            GetComputerInfo(computerinfor);

            // GetComputerInfo must run before this call, because it sets the access-right fields
            // on the same object that is sent here.
            int result = DpmAPIManager.GetAPI(Session.SessionID).Remote.ExecFileSystem(computerinfor);

            //Json transform
            Response.Write(JsonSerializer.Instance.ToJson(jsonHash));
            //exit method
            logger.DebugFormat("Exit : {0}.Execute", this.GetType().Name);
        }

        /// <summary>
        /// Sets AccessSetFlag, OSType, UserName and the two access values from the posted
        /// permission fields. The branches are tested in order and the first match wins, so a
        /// WindowsAllowed of "1" always takes a Windows branch whatever LinuxAllowed holds. When no
        /// branch matches, for example when neither flag is posted, the object is left as it came
        /// in.
        /// </summary>
        private void GetComputerInfo(IComputerFileInfo computerinfor)
        {
            //当系统用户已停用的时候
            if ((Request["WindowsAllowed"] == "0" && Request["LinuxAllowed"] == "0"))
            {
                computerinfor.AccessSetFlag = false;
            }
            else if (Request["WindowsAllowed"] == "1" && string.IsNullOrEmpty(Request["UserTextName"]))
            {
                // Windows allowed but no user name: no rights are sent, and OSType is not set.
                computerinfor.AccessSetFlag = false;
            }
            //Server OS的情况
            else if (Request["WindowsAllowed"] == "1" && !string.IsNullOrEmpty(Request["UserTextName"]))
            {
                // Each checked Windows box ORs its own bit into AccessValue1 on top of its current
                // value. Example: FullControl and Read checked give 1 | 8 = 9.
                computerinfor.AccessSetFlag = true;//表示服务端模式
                computerinfor.OSType = FileOSType.Windows;
                computerinfor.UserName = Request["UserTextName"];
                //全部控制
                if (Request["FullControlCheckbox"] == "1")
                {
                    computerinfor.AccessValue1 = computerinfor.AccessValue1 | 1;
                }
                //修改
                if (Request["ChangeCheckbox"] == "1")
                {
                    computerinfor.AccessValue1 = computerinfor.AccessValue1 | 2;
                }
                //读取和执行
                if (Request["ReadExecuteCheckbox"] == "1")
                {
                    computerinfor.AccessValue1 = computerinfor.AccessValue1 | 4;
                }
                //读取
                if (Request["ReadCheckbox"] == "1")
                {
                    computerinfor.AccessValue1 = computerinfor.AccessValue1 | 8;
                }
                //写入
                if (Request["WriteCheckbox"] == "1")
                {
                    computerinfor.AccessValue1 = computerinfor.AccessValue1 | 16;
                }
            }
            //client OS的情况
            //指定了Mask权限,Mask选择为空的情况
            else if (Request["LinuxAllowed"] == "1" && string.IsNullOrEmpty(Request["MaskName"]))
            {
                //所有Mask设置值都为空
                if (string.IsNullOrEmpty(Request["OtherReadCheckbox"])
                    && string.IsNullOrEmpty(Request["OtherWriteCheckbox"])
                    && string.IsNullOrEmpty(Request["OtherExecuteCheckbox"])
                    && string.IsNullOrEmpty(Request["GroupReadCheckbox"])
                    && string.IsNullOrEmpty(Request["GroupWriteCheckbox"])
                    && string.IsNullOrEmpty(Request["GroupExecuteCheckbox"])
                    && string.IsNullOrEmpty(Request["OwnerReadCheckbox"])
                    && string.IsNullOrEmpty(Request["OwnerWriteCheckbox"])
                    && string.IsNullOrEmpty(Request["OwnerExecuteCheckbox"])
                    )
                {
                    // All nine boxes are missing or empty, so the file is marked Linux without
                    // rights. The test is for emptiness while the bits below need "1", so a box
                    // posted as "0" counts as present and leads into the else branch without
                    // setting its bit.
                    computerinfor.AccessSetFlag = false;
                    computerinfor.OSType = FileOSType.Linux;
                }
                //至少有一个mask设置值不为空
                else
                {
                    computerinfor.AccessSetFlag = true;
                    computerinfor.OSType = FileOSType.Linux;

                    //设置Mask的默认值为：755

                    string maskValue = "755";
                    // Convert.ToInt32 with base 8 reads "755" as octal: 7*64 + 5*8 + 5 = 493.
                    computerinfor.AccessValue1 = Convert.ToInt32(maskValue, 8);

                    //ダブルCheckの場合２つ倍数を足す必要があります
                    //other
                    //other 读权限
                    if (Request["OtherReadCheckbox"] == "1")
                    {
                        // The bits follow the Unix mode layout (other r/w/x = 4/2/1, group =
                        // 32/16/8, owner = 256/128/64) and are ORed onto the current AccessValue2.
                        // Example: owner read and write, group read and other read give 256 + 128
                        // + 32 + 4 = 420, which is octal 644.
                        computerinfor.AccessValue2 = computerinfor.AccessValue2 | 4;
                    }
                    //other 写权限
                    if (Request["OtherWriteCheckbox"] == "1")
                    {
                        computerinfor.AccessValue2 = computerinfor.AccessValue2 | 2;
                    }
                    //other 执行权限
                    if (Request["OtherExecuteCheckbox"] == "1")
                    {
                        computerinfor.AccessValue2 = computerinfor.AccessValue2 | 1;
                    }
                    //group
                    //group 读权限
                    if (Request["GroupReadCheckbox"] == "1")
                    {
                        computerinfor.AccessValue2 = computerinfor.AccessValue2 | 32;
                    }
                    //group 写权限
                    if (Request["GroupWriteCheckbox"] == "1")
                    {
                        computerinfor.AccessValue2 = computerinfor.AccessValue2 | 16;
                    }
                    //group 执行权限
                    if (Request["GroupExecuteCheckbox"] == "1")
                    {
                        computerinfor.AccessValue2 = computerinfor.AccessValue2 | 8;
                    }
                    //owner
                    //owner 读权限
                    if (Request["OwnerReadCheckbox"] == "1")
                    {
                        computerinfor.AccessValue2 = computerinfor.AccessValue2 | 256;
                    }
                    //owner 写权限
                    if (Request["OwnerWriteCheckbox"] == "1")
                    {
                        computerinfor.AccessValue2 = computerinfor.AccessValue2 | 128;
                    }
                    //owner 执行权限
                    if (Request["OwnerExecuteCheckbox"] == "1")
                    {
                        computerinfor.AccessValue2 = computerinfor.AccessValue2 | 64;
                    }
                }
            }
            //client OS的情况、Mask不为空的情况
            //指定了Mask权限,Mask选择不为空的情况 
            else if (Request["LinuxAllowed"] == "1" && !string.IsNullOrEmpty(Request["MaskName"]))
            {
                computerinfor.AccessSetFlag = true;
                computerinfor.OSType = FileOSType.Linux;

                //设置Mask值
                string maskValue = Request["MaskName"].ToString();

                // The chosen mask is read as octal; Convert.ToInt32 throws FormatException for
                // text that is not octal digits, such as "8" or "abc".
                computerinfor.AccessValue1 = Convert.ToInt32(maskValue, 8);

                //当Mask设置值都为空的时候,设置默认值：644
                if (string.IsNullOrEmpty(Request["OtherReadCheckbox"])
                    && string.IsNullOrEmpty(Request["OtherWriteCheckbox"])
                    && string.IsNullOrEmpty(Request["OtherExecuteCheckbox"])
                    && string.IsNullOrEmpty(Request["GroupReadCheckbox"])
                    && string.IsNullOrEmpty(Request["GroupWriteCheckbox"])
                    && string.IsNullOrEmpty(Request["GroupExecuteCheckbox"])
                    && string.IsNullOrEmpty(Request["OwnerReadCheckbox"])
                    && string.IsNullOrEmpty(Request["OwnerWriteCheckbox"])
                    && string.IsNullOrEmpty(Request["OwnerExecuteCheckbox"])
                    )
                {
                    //初始缺省值为644
                    string maskTemp = "644";
                    // "644" in base 8 is 6*64 + 4*8 + 4 = 420, the same value as owner read/write,
                    // group read and other read.
                    computerinfor.AccessValue2 = Convert.ToInt32(maskTemp, 8);
                }
                //当至少有一个Mask设置值都不为空
                else
                {
                    //ダブルCheckの場合２つ倍数を足す必要があります
                    //other
                    //other 读权限
                    if (Request["OtherReadCheckbox"] == "1")
                    {
                        // Same bit layout as the no-mask branch: each box posted as "1" ORs its
                        // bit onto AccessValue2.
                        computerinfor.AccessValue2 = computerinfor.AccessValue2 | 4;
                    }
                    //other 写权限
                    if (Request["OtherWriteCheckbox"] == "1")
                    {
                        computerinfor.AccessValue2 = computerinfor.AccessValue2 | 2;
                    }
                    //other 执行权限
                    if (Request["OtherExecuteCheckbox"] == "1")
                    {
                        computerinfor.AccessValue2 = computerinfor.AccessValue2 | 1;
                    }
                    //group
                    //group 读权限
                    if (Request["GroupReadCheckbox"] == "1")
                    {
                        computerinfor.AccessValue2 = computerinfor.AccessValue2 | 32;
                    }
                    //group 写权限
                    if (Request["GroupWriteCheckbox"] == "1")
                    {
                        computerinfor.AccessValue2 = computerinfor.AccessValue2 | 16;
                    }
                    //group 执行权限
                    if (Request["GroupExecuteCheckbox"] == "1")
                    {
                        computerinfor.AccessValue2 = computerinfor.AccessValue2 | 8;
                    }
                    //owner
                    //owner 读权限
                    if (Request["OwnerReadCheckbox"] == "1")
                    {
                        computerinfor.AccessValue2 = computerinfor.AccessValue2 | 256;
                    }
                    //owner 写权限
                    if (Request["OwnerWriteCheckbox"] == "1")
                    {
                        computerinfor.AccessValue2 = computerinfor.AccessValue2 | 128;
                    }
                    //owner 执行权限
                    if (Request["OwnerExecuteCheckbox"] == "1")
                    {
                        computerinfor.AccessValue2 = computerinfor.AccessValue2 | 64;
                    }
                }
            }

        }

        #region Declaration
        /// <summary>
        /// Profile
        /// </summary>
        protected new ProfileCommon Profile
        {
            get
            {
                // Hides the base Profile with the typed ProfileCommon; the cast throws
                // InvalidCastException if the context holds a profile of another type.
                return (ProfileCommon)this.Context.Profile;
            }
        }
        /// <summary>
        /// ApplicationInstance
        /// </summary>
        protected new ASP.global_asax ApplicationInstance
        {
            get
            {
                // Typed view of the application instance; the cast throws InvalidCastException if
                // the instance is not ASP.global_asax.
                return (ASP.global_asax)this.Context.ApplicationInstance;
            }
        }

        #endregion
    }
}
