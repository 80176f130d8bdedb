/*
 * Runs an unattended WinPE session for a deployment server. Once the form is shown, a chain of
 * asynchronous delegate calls finds the server IP, asks the boot-NIC component for the operation
 * type, and then either runs a disk probe or backs up or restores disks one after another through
 * a DISM wrapper. Each step starts the next from its thread-pool callback, so the work runs off
 * the UI thread and controls are changed only through Invoke or BeginInvoke. During backup or
 * restore a heartbeat thread sends progress to the server and stores the reply in
 * _operationInfo.OpCode and IsErrored, and the status-polling chain reads these to decide whether
 * to stop. Finished, cancelled and failed runs go to EndFunction, which clears the share, uploads
 * logs, then reboots or shows an error dialog.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;
using System.Reflection;
using System.IO;
using System.Threading;
using System.Text;
using DPMWinPEDesktop.Utils;
using DPMWinPEDesktop.GetServerIp;
using DPMWinPEDesktop.BootNic;
using DPMWinPEDesktop.Consts;
using DPMWinPEDesktop.Models;
using DPMWinPEDesktop.Brcomc;
using DPMWinPEDesktop.WinProbe;
using DPMWinPEDesktop.DismWrapper;
using log4net;
using log4net.Appender;
using log4net.Config;
using log4net.Core;

namespace DPMWinPEDesktop
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// In-memory log4net appender attached to the root logger in the constructor; LogWatcher
        /// drains its events into textBoxLog.
        /// </summary>
        private readonly MemoryAppender _logger;
        private readonly Thread _threadLogWatcher;  // logMessage watcher thread
        /// <summary>
        /// Logger for this type; its events reach _logger because BasicConfigurator attaches that
        /// appender to the root logger.
        /// </summary>
        private static readonly ILog _log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// Format for labelDiskTip: {0} is the number of the disk being processed and {1} is how
        /// many disks the scenario lists.
        /// </summary>
        private string _diskTip = "Current Disk No. {0} / Total Count: {1}";
        /// <summary>
        /// Loop condition of LogWatcher; it is cleared only in MainForm_FormClosed, which then
        /// joins the watcher thread.
        /// </summary>
        private bool _logWatching = true;

        /// <summary>
        /// Shared failure flag. It is set by the heartbeat thread on cancel, error or failed sends,
        /// by a failed wrapper start, and by EndFunction on error. SendDismWrapperStatus stops on
        /// it, and RunDismWrapperStatus switches to stopping the wrapper when it is set. Nothing in
        /// this class resets it.
        /// </summary>
        public static bool IsErrored = false;

        /// <summary>
        /// Operation type returned by DPMBootNic.Run and compared against the OperationType
        /// constants; it also chooses backup or restore for the wrapper and whether EndFunction
        /// removes the share mapping.
        /// </summary>
        private byte _operationType;
        /// <summary>
        /// Scenario data from the server. DiskNo and ImageName are read with the same index, and
        /// OpCode is overwritten by the heartbeat thread with each server reply.
        /// </summary>
        private BrcomcOperationInfo _operationInfo;
        /// <summary>
        /// Server connection created in RunBrcomcGetOperationInfo; it stays null for probe runs and
        /// for failures before that point, which is why the error paths test it before use.
        /// </summary>
        private DPMBrcomc _brcomc;
        /// <summary>
        /// Position in _operationInfo.DiskNo of the disk being processed; it advances only when the
        /// server answers NEXT or UPDATE to a finished disk.
        /// </summary>
        private int _diskNoIndex;
        /// <summary>
        /// Last progress percentage, 0 to 100, that the heartbeat thread sends; it is reset to 0
        /// when the next disk starts.
        /// </summary>
        private SByte _progress;
        /// <summary>
        /// Serializes progress sends between the heartbeat thread and the final 100% send in
        /// RunDismWrapperStatus, so two progress sends are never made at the same time.
        /// </summary>
        private static object lck = new object();
        /// <summary>
        /// Set when the last disk reaches 100%; it tells SendDismWrapperStatus to leave its loop.
        /// </summary>
        private bool IsAllFinished;
        /// <summary>
        /// True from a successful wrapper start until the current disk reaches 100%;
        /// RunDismWrapperStop waits for it before it calls Stop.
        /// </summary>
        private bool IsStartd;

        /// <summary>
        /// Delegate types for the BeginInvoke/EndInvoke pattern: each long call runs on a
        /// thread-pool thread, and its AsyncCallback, also on a pool thread, starts the next step.
        /// </summary>
        private delegate byte DelegateBootNic();
        private delegate int DelegateDismWrapperStart(string args);
        private delegate int DelegateDismWrapperStatus(ref string status);
        private delegate int DelegateDismWrapperStop();
        private delegate BrcomcOperationInfo DelegateGetOperationInfo();
        private delegate bool DelegateGetServerIp();
        private delegate void DelegateOutputLog(string log);
        private delegate void DelegateSendErrorToServer(ushort recvOpCode, uint errorCode, int lineNumber, string errorMsg);
        private delegate ushort DelegateSendProgress(byte operationType, sbyte progress);
        private delegate void DelegateWinProbe();

        /// <summary>
        /// Builds the controls, routes log4net into memory and starts the watcher thread before the
        /// window appears. The watcher is a foreground thread by default, so it keeps the process
        /// alive until FormClosed clears _logWatching.
        /// </summary>
        public MainForm()
        {
            InitializeComponent();

            _logger = new MemoryAppender();
            BasicConfigurator.Configure(_logger);

            _threadLogWatcher = new Thread(LogWatcher);
            _threadLogWatcher.Start();

            // Replaces the designer's placeholder texts with zero values until the first disk
            // starts.
            labelProgress.Text = "Progress: 0%";
            labelDiskTip.Text = string.Format(_diskTip, 0, 0);
            // The window is maximized, and with the control box removed the title bar has no close
            // button.
            this.WindowState = FormWindowState.Maximized;
            this.ControlBox = false;
        }

        /// <summary>
        /// Starts the whole sequence once the window is visible. The server IP lookup runs on a
        /// pool thread so the UI stays responsive, and its callback either continues with
        /// RunBootNic or ends the run with an error.
        /// </summary>
        private void MainForm_Shown(object sender, EventArgs e)
        {
            // Get Server IP
            var dgGetServerIp = new DelegateGetServerIp(GetDpmServerIp.Run);
            AsyncCallback callback = delegate(IAsyncResult ar)
            {
                try
                {
                    // Only a true result moves on. A false result and an exception thrown by Run,
                    // which EndInvoke rethrows, both end the session as errors.
                    if (true == dgGetServerIp.EndInvoke(ar))
                    {
                        // Run BootNic and get operation type
                        _log.Info("Get DPM Server IP Successfully.");
                        RunBootNic();
                    }
                    else
                    {
                        var strErrMessage = "Get DPM Server IP failed.";
                        _log.Error(strErrMessage);
                        EndFunction(true, strErrMessage);
                    }
                }
                catch (Exception ex)
                {
                    _log.Error(ex.Message);
                    EndFunction(true,"DPMWinPEDesktop Failed.");
                }
            };
            dgGetServerIp.BeginInvoke(callback, null);

        }

        /// <summary>
        /// RunBootNic
        /// </summary>
        private void RunBootNic()
        {
            _log.Debug("RunBootNic Start");
            var strErrMessage = string.Empty;

            // DPMBootNic.Run returns the operation type byte. The callback maps it to the next
            // step, and any exception during that mapping ends the session as an error.
            var dgBootNic = new DelegateBootNic(DPMBootNic.Run);
            AsyncCallback callback = delegate(IAsyncResult ar)
            {
                try
                {
                    _operationType = dgBootNic.EndInvoke(ar);
                    _log.Info(string.Format("BootNic get operation type:{0}", _operationType));

                    // Probe, backup and restore first download the settings file, so the intervals
                    // and reboot policy it holds apply to the later steps. Null, CANCEL and
                    // unknown values end with an error.
                    switch (_operationType)
                    {
                        case OperationType.Null:
                            strErrMessage = "Could not find managed MAC Address.";
                            _log.Error(strErrMessage);
                            EndFunction(true, strErrMessage);
                            break;
                        case OperationType.DISKPROBE:
                            DownLoadBackupRestoreConf();
                            // The stored name is later appended to the name of the uploaded log
                            // archive in EndFunction.
                            DPMSettinInfo.sOperationType = DPMSettinInfo.OperationName[_operationType];
                            _log.Info("Disk Probe Start:");
                            RunWinProbe();
                            break;
                        case OperationType.BACKUP:
                            DownLoadBackupRestoreConf();
                            DPMSettinInfo.sOperationType = DPMSettinInfo.OperationName[_operationType];
                            _log.Info("Backup Start:");
                            RunBrcomcGetOperationInfo();
                            break;
                        case OperationType.RESTORE:
                            DownLoadBackupRestoreConf();
                            DPMSettinInfo.sOperationType = DPMSettinInfo.OperationName[_operationType];
                            _log.Info("Restore Start:");
                            RunBrcomcGetOperationInfo();
                            break;
                        case OperationType.CANCEL:
                            strErrMessage = "BootNic Connect to DPM Server Failed.";
                            _log.Error(strErrMessage);
                            EndFunction(true, strErrMessage);
                            break;
                        default:
                            strErrMessage = string.Format("Get invalid operation type: {0}", _operationType);
                            _log.Error(strErrMessage);
                            EndFunction(true, strErrMessage);
                            break;
                    }
                }
                catch (Exception ex)
                {
                    _log.Error(ex.Message);
                    EndFunction(true, "RunBootNic Failed.");
                }
            };
            dgBootNic.BeginInvoke(callback, null);
        }

        #region Backup or Restore

        /// <summary>
        /// Heartbeat loop that runs on its own thread during backup or restore. Every
        /// DispIntervalTimes seconds it sends the current _progress and stores the reply in
        /// _operationInfo.OpCode. CANCEL, ERROR and FAILED set IsErrored and return, and the status
        /// chain turns that into a wrapper stop. NEXT, ALLDONE and UPDATE mean carry on. Any other
        /// reply is reported to the server as an error. The loop exits once another thread sets
        /// IsAllFinished or IsErrored.
        /// </summary>
        private void SendDismWrapperStatus()
        {
            ushort opCode = OpCode.NORMAL;
            while (true)
            {
                // Checked before each send, so a finished or failed run stops the heartbeat within
                // one interval.
                if (IsAllFinished || IsErrored)break;

                // The reply is kept in _operationInfo.OpCode so that RunDismWrapperStatus, once it
                // sees IsErrored, can tell cancel, server error and send failure apart.
                lock (lck)
                {
                    opCode = SendProgressToServer(_operationType, _progress);
                    _operationInfo.OpCode = opCode;
                }
                if (opCode == OpCode.CANCEL)
                {
                    _log.Info("Receive Scenario Cancel from DPM Server.");
                    IsErrored = true;
                    return;
                }

                if (opCode == OpCode.ERROR)
                {
                    _log.Info("Receive Scenario Error from DPM Server.");
                    IsErrored = true;
                    return;

                }
                // FAILED is the code handled here as the progress send itself not getting through.
                if (opCode == OpCode.FAILED)
                {
                    _log.Error("Send progress to DPM Server failed.");
                    IsErrored = true;
                    return;
                }
                if (opCode == OpCode.NEXT || opCode == OpCode.ALLDONE || opCode == OpCode.UPDATE)
                {
                    // Example: DispIntervalTimes 5 gives a 5000 ms pause before the next send.
                    Thread.Sleep(1000 * DPMSettinInfo.DispIntervalTimes);
                    continue;
                }

                // Any other code is logged and, when a connection exists, reported with
                // MAIN_FORM_ERRNO_1 before the loop stops.
                var strErrMessage = string.Format("Receive Unexpected Packet {0} failed.", opCode);
                _log.Error(strErrMessage);

                if (_brcomc !=null)
                {
                    _brcomc.SendErrorPacket(_operationInfo.OpCode, DPMErrNoConst.MAIN_FORM_ERRNO_1, strErrMessage);               
                }
                IsErrored = true;
                break;
            }

        }

        /// <summary>
        /// RunBrcomcGetOperationInfo
        /// </summary>
        private void RunBrcomcGetOperationInfo()
        {
            _log.Debug("RunBrcomcGetOperationInfo Start");
            // A new connection object is created for each call and kept in _brcomc; later
            // progress, error and close calls all use it.
            _brcomc = new DPMBrcomc();
            string strErrMessage = string.Empty;

            // GetOperationInfo runs on a pool thread. START and RESTART launch the heartbeat
            // thread and then the first disk. CANCEL ends normally, so the machine reboots. ERROR
            // ends with the server's message appended.
            var dgGetOperationInfo = new DelegateGetOperationInfo(_brcomc.GetOperationInfo);
            AsyncCallback callback = delegate(IAsyncResult ar)
            {
                // GetOperationInfo
                _operationInfo = dgGetOperationInfo.EndInvoke(ar);
                // A null result means the server exchange gave no scenario; the run ends as an
                // error before the OpCode switch.
                if(_operationInfo == null)
                {
                    strErrMessage = "Get scenario operation info failed.";
                    _log.Error(strErrMessage);
                    EndFunction(true, strErrMessage);
                    return;
                }
                switch (_operationInfo.OpCode)
                {
                    case OpCode.START:
                    case OpCode.RESTART:
                        _log.Info("From DPM Server get Scenario operation info successfully.");
                        // The heartbeat thread starts before the first wrapper start, so progress
                        // 0 is reported while the first disk is being set up.
                        Thread thread = new Thread(SendDismWrapperStatus);
                        thread.Start();
                        // Run DpmDismWrapper
                        RunDismWrapperStart();
                        break;
                    case OpCode.CANCEL:           
                        _log.Info("From DPM Server receive Scenario Cancel.");
                        EndFunction(false, null);
                        break;
                    case OpCode.ERROR:
                        strErrMessage = "From DPM Server receive Scenario Error.";
                        _log.Info(strErrMessage);
                        // The server may attach its own text; if so, it is added on a new line to
                        // the dialog message.
                        if (!string.IsNullOrEmpty(_operationInfo.RecvErrorMessage))
                        {
                            strErrMessage = strErrMessage + "\r\n" + _operationInfo.RecvErrorMessage;
                        }
                        EndFunction(true, strErrMessage);
                        break;
                    default:
                        strErrMessage = string.Format("From DPM Server receive Invalid OpCode: {0}", _operationInfo.OpCode);
                        _log.Error(strErrMessage);
                        EndFunction(true, strErrMessage);
                        break;
                }
            };
            dgGetOperationInfo.BeginInvoke(callback, null);
        }

        /// <summary>
        /// DpmDismWrapper start
        /// </summary>
        private void RunDismWrapperStart()
        {
            _log.Debug("RunDismWrapperStart Start");

            // Builds the wrapper command line for the disk at _diskNoIndex and starts it on a pool
            // thread. The callback either reports a failure or hands over to RunDismWrapperStatus.
            // When _diskNoIndex is past the end of DiskNo, nothing is started.
            var strCIFSAccount = _operationInfo.CIFSAccount;
            var strCIFSPasswd = _operationInfo.CIFSPasswd;
            var strCIFSShareFolder = _operationInfo.CIPSShareFolder;
            string strErrMessage = string.Empty;

            try
            {
                if (_brcomc == null)
                {
                    strErrMessage = "System Error! Brcomc instance is null.";
                    _log.Error(strErrMessage);
                    EndFunction(true, strErrMessage);
                }

                // Only RESTORE selects restore; any other type that reaches this point runs a
                // backup.
                var strBackOrRestore = "backup";
                if(_operationType == OperationType.RESTORE)
                {
                    strBackOrRestore = "restore";
                }

                if (_diskNoIndex < _operationInfo.DiskNo.Count)
                {
                    // DiskNo and ImageName are parallel lists: the image for a disk sits at the
                    // same index.
                    var diskicon = _operationInfo.DiskNo[_diskNoIndex];
                    var imagename = _operationInfo.ImageName[_diskNoIndex];
                    string strCompress = _operationInfo.IsCompress ? "true" : "false";
                    // Account, password, share and image name are quoted with QuoteArgument, and
                    // the disk number appears twice, once bare and once as disk<n>. Example:
                    // restoring disk 2 with image img2 and compression off gives: start restore
                    // "acct" "pw" "share" "img2" 2 disk2 false.
                    var args = string.Format("start {0} {1} {2} {3} {4} {5} disk{6} {7}", strBackOrRestore, QuoteArgument(strCIFSAccount),
                                        QuoteArgument(strCIFSPasswd), QuoteArgument(strCIFSShareFolder), QuoteArgument(imagename), diskicon, diskicon, strCompress);
                    
                    // Controls are set on the UI thread: set from this pool thread, Mono's drawing crashed.
                    Invoke((MethodInvoker)delegate
                    {
                    labelProgress.Visible = true;
                    labelDiskTip.Text = string.Format(_diskTip, diskicon, _operationInfo.DiskNo.Count);
                    progressBarMain.Value = 0;
                    labelProgress.Text = "Progress: 0%";
                    });
                    _log.Info(string.Format("Disk{0} {1} start:", diskicon, strBackOrRestore));

                    var dgDpmWrapperStart = new DelegateDismWrapperStart(DpmDismWrapper.Start);
                    AsyncCallback callback = delegate(IAsyncResult ar)
                    {
                        try
                        {
                            // DpmDismWrapper Start
                            var iDismWrapperRet = dgDpmWrapperStart.EndInvoke(ar);
                            // A return of 0 means success. Any other code is turned into text by
                            // DISMWrapperResultOutput, sent to the server with MAIN_FORM_ERRNO_2,
                            // and ends the run. IsErrored is set first so the heartbeat thread
                            // stops.
                            if (iDismWrapperRet != 0)
                            {
                                IsErrored = true;
                                strErrMessage = DISMWrapperResultOutput(iDismWrapperRet);
                                _log.Error(strErrMessage);
                                _brcomc.SendErrorPacket(_operationInfo.OpCode, DPMErrNoConst.MAIN_FORM_ERRNO_2, strErrMessage);
                                EndFunction(true, strErrMessage);
                            }
                            else
                            {
                                // Records that a wrapper instance is running; RunDismWrapperStop
                                // waits for this before it stops the wrapper.
                                if(!IsStartd)
                                {
                                    IsStartd = true;
                                }
                                // Run DpmDismWrapper status
                                RunDismWrapperStatus();
                            }
                        }
                        catch (Exception ex)
                        {
                            _log.Error(ex.Message);
                            strErrMessage = "RunDismWrapperStart failed.";
                            _log.Error(strErrMessage);
                            _brcomc.SendErrorPacket(_operationInfo.OpCode, DPMErrNoConst.MAIN_FORM_ERRNO_3, strErrMessage);
                            EndFunction(true, strErrMessage);
                        }
                    };
                    dgDpmWrapperStart.BeginInvoke(args, callback, null);
                }
            }
            catch(Exception ex)
            {
                _log.Error(ex.Message);
                strErrMessage = "RunDismWrapperStart failed.";
                _log.Error(strErrMessage);
                _brcomc.SendErrorPacket(_operationInfo.OpCode, DPMErrNoConst.MAIN_FORM_ERRNO_4, strErrMessage);
                EndFunction(true, strErrMessage);
            }
        }

        /// <summary>
        /// DpmDismWrapper status
        /// </summary>
        private void RunDismWrapperStatus()
        {
            string strErrMessage = string.Empty;
            // Polls the wrapper once per call and, while the disk is not done, calls itself again
            // from the callback. Each call only queues a new BeginInvoke and returns, so the chain
            // does not deepen the stack. The chain ends when the wrapper is stopped on error or
            // cancel, when the next disk is started, or when the run ends after the last disk.
            var dgCimStatus = new DelegateDismWrapperStatus(DpmDismWrapper.Status);
            string status = string.Empty;
            ushort opCode = OpCode.NORMAL;

            AsyncCallback callback = delegate(IAsyncResult ar)
            {
                try
                {
                    // IsErrored was set by the heartbeat thread or by another failure. In that
                    // case the status result is not read and the wrapper is stopped, with the
                    // message chosen from the last server reply in OpCode. CANCEL stops without an
                    // error flag, so EndFunction reboots.
                    if (IsErrored)
                    {
                        opCode = _operationInfo.OpCode;
                        if (opCode == OpCode.CANCEL)
                        {
                            RunDismWrapperStop(false, null);
                        }

                        else if (opCode == OpCode.ERROR)
                        {
                            RunDismWrapperStop(true, "Receive Scenario Error from DPM Server.");
                        }
                        else if (opCode == OpCode.FAILED)
                        {
                            RunDismWrapperStop(true, "Send progress to DPM Server failed.");
                        }
                        else
                        {
                            RunDismWrapperStop(true, "Receive Unexpected Packet failed.");
                        }
                    }
                    else
                    {
                        var iDismWrapperStatusRet = dgCimStatus.EndInvoke(ref status, ar);
                        //Parse the ret of DpmDismWrapper status
                        var s_process = "process: ";
                        // The percentage is the text between "process: " and the first "%", read
                        // as a double and rounded to an int. Example: "process: 37.6% ... code: 0"
                        // gives 38. Convert.ToInt32 rounds halves to even, so 42.5 gives 42.
                        int idx_process = status.IndexOf(s_process) + s_process.Length;
                        int idx_percent = status.IndexOf("%");
                        int value_process =
                            Convert.ToInt32(Convert.ToDouble(status.Substring(idx_process, idx_percent - idx_process)));
                        _log.Debug(string.Format("process: {0}", value_process));

                        var s_code = "code: ";
                        idx_process = status.IndexOf(s_code) + s_code.Length;
                        // The code is everything after "code: ", so that field must come last;
                        // integer parsing allows only surrounding whitespace and a sign.
                        int value_code = Convert.ToInt32(status.Substring(idx_process));
                        _log.Debug(string.Format("code: {0}", value_code));

                        // IsExecDone
                        if (value_code != 0)
                        {
                            // For a nonzero code the error text is whatever lies between "error: "
                            // and "code: "; if that part is empty, a fixed message is used
                            // instead.
                            string s_error = "error: ";
                            idx_process = status.IndexOf(s_error) + s_error.Length;
                            idx_percent = status.IndexOf(s_code);
                            var value_error = status.Substring(idx_process, idx_percent - idx_process);
                            _log.Info("error: " + value_error);
                            if (string.IsNullOrEmpty(value_error))
                            {
                                value_error = "DpmDismWrapper status return failed.";
                            }
                            if(_brcomc != null)
                            {
                                _brcomc.SendErrorPacket(_operationInfo.OpCode, DPMErrNoConst.MAIN_FORM_ERRNO_5, value_error);
                            }                 
                            RunDismWrapperStop(true, value_error);
                        }
                        else
                        {
                            _log.Debug("DpmDismWrapper status successfully.");
                            // Values above 100 are clamped so the progress bar stays within its
                            // default range of 0 to 100.
                            if (value_process >= 100)
                            {
                                value_process = 100;
                                // Invoke keeps this pool thread waiting until the UI thread has
                                // applied the final values.
                                Invoke((MethodInvoker)delegate
                                {
                                labelProgress.Text = string.Format("Progress: {0}%", value_process);
                                progressBarMain.Value = value_process;
                                });
                                _log.Info("disk" + _operationInfo.DiskNo[_diskNoIndex].ToString() + " finished");
                                // Cleared before the final send, so a later stop request waits
                                // until the next disk's start succeeds.
                                IsStartd = false;
                                lock (lck)
                                {
                                    // The 100% send is made here under the same lock as the
                                    // heartbeat, and its reply decides what happens next.
                                    opCode = SendProgressToServer(_operationType, 100);
                                }

                                // The last disk ends the run as a success, whatever the reply to
                                // the 100% send was. For earlier disks the reply decides: CANCEL
                                // ends normally, ERROR and FAILED end with errors, NEXT or UPDATE
                                // start the next disk, and anything else is reported as
                                // MAIN_FORM_ERRNO_6.
                                if (_diskNoIndex == _operationInfo.DiskNo.Count - 1)
                                {
                                    _log.Info("All disk finished.");
                                    IsAllFinished = true;
                                    EndFunction(false, null);
                                }
                                else if (opCode == OpCode.CANCEL)
                                {
                                    _log.Info("Receive Scenario Cancel from DPM Server.");
                                    EndFunction(false, null);
                                }

                                else if (opCode == OpCode.ERROR)
                                {
                                    strErrMessage = "Receive Scenario Error from DPM Server.";
                                    _log.Info(strErrMessage);
                                    EndFunction(true, strErrMessage);
                                }
                                else if (opCode == OpCode.NEXT || opCode == OpCode.UPDATE)
                                {
                                    // The next disk starts from 0, so the heartbeat does not carry
                                    // the previous disk's last value over to it.
                                    _diskNoIndex++;
                                    _progress = 0;
                                    RunDismWrapperStart();
                                }
                                else if (opCode == OpCode.FAILED)
                                {
                                    strErrMessage = "Send to DPM Server failed.";
                                    _log.Error(strErrMessage);
                                    EndFunction(true, strErrMessage);
                                }
                                else
                                {
                                    strErrMessage = "Receive DTDONE ACK packet failed.";
                                    if(_brcomc !=null)
                                    {
                                        _brcomc.SendErrorPacket(_operationInfo.OpCode, DPMErrNoConst.MAIN_FORM_ERRNO_6, strErrMessage);
                                    }
                                    EndFunction(true,strErrMessage);
                                }
                            }
                            else
                            {
                                Invoke((MethodInvoker)delegate
                                {
                                labelProgress.Text = string.Format("Progress: {0}%", value_process);
                                progressBarMain.Value = value_process;
                                });
                                // This is the value the heartbeat thread sends on its next tick.
                                _progress = Convert.ToSByte(value_process);

                                // Example: with DispIntervalTimes 3 the next status call comes
                                // about 3 seconds after this one; with 0 it polls again at once.
                                if (DPMSettinInfo.DispIntervalTimes > 0)
                                {
                                    Thread.Sleep(DPMSettinInfo.DispIntervalTimes * 1000);
                                }
                                RunDismWrapperStatus();
                            }
                        }
                    }
                }           
                catch (Exception ex)
                {
                    // Parsing, UI and send failures land here. The error is reported with
                    // MAIN_FORM_ERRNO_8, and the wrapper is stopped before the run ends.
                    _log.Error(ex.Message);
                    strErrMessage = "RunDismWrapperStatus failed.";
                    _log.Error(strErrMessage);
                    if (_brcomc != null)
                    {
                        _brcomc.SendErrorPacket(_operationInfo.OpCode, DPMErrNoConst.MAIN_FORM_ERRNO_8, strErrMessage);
                    }                
                    RunDismWrapperStop(true, strErrMessage);
                }
            };
            dgCimStatus.BeginInvoke(ref status, callback, null);
        }

        /// <summary>
        /// Quotes one argument according to the Windows command-line parsing rules. Backslashes
        /// stay literal unless they come before a quote or the closing quote, where they are
        /// doubled, and each quote gets one extra escaping backslash. Examples: pa"ss becomes
        /// "pa\"ss", C:\dir\ becomes "C:\dir\\", and null becomes "".
        /// </summary>
        private static string QuoteArgument(string value)
        {
            var sb = new StringBuilder("\"");
            int backslashes = 0;
            // Backslashes are counted rather than written until the next character shows whether
            // they need doubling.
            foreach (char c in value ?? string.Empty)
            {
                if (c == '\\')
                {
                    backslashes++;
                    continue;
                }
                if (c == '"')
                {
                    // n backslashes before a quote become 2n+1: n escaped pairs plus one that
                    // escapes the quote.
                    sb.Append('\\', backslashes * 2 + 1);
                }
                else
                {
                    sb.Append('\\', backslashes);
                }
                sb.Append(c);
                backslashes = 0;
            }
            // Trailing backslashes are doubled so that they do not escape the closing quote.
            sb.Append('\\', backslashes * 2);
            sb.Append('"');
            return sb.ToString();
        }

        /// <summary>
        /// Turns a wrapper start code into message text. Codes above 1 are system errors shown with
        /// the number, -1 to -5 have fixed texts, and 1 or anything below -5 is unexpected.
        /// Example: 5 gives "DISMWrapper System Error: 5" and 1 gives "DISMWrapper Unexpected
        /// Error: 1".
        /// </summary>
        private string DISMWrapperResultOutput(int iCode)
        {
            string output = string.Empty;

            if (iCode == 0)
            {
                output = "";
            }
            else if (iCode > 1)
            {
                output = string.Format("DISMWrapper System Error: {0}", iCode);
            }
            else if (iCode == -1)
            {
                output = "DISMWrapper Internal Error";
            }
            else if (iCode == -2)
            {
                output = "DISMWrapper Paramter Error";
            }
            else if (iCode == -3)
            {
                output = "DISMWrapper CIFS Mount Error";
            }
            else if (iCode == -4)
            {
                output = "DISMWrapper Exclusive Error";
            }
            else if (iCode == -5)
            {
                output = "DISMWrapper Progress File Access Error";
            }
            else
            {
                output = string.Format("DISMWrapper Unexpected Error: {0}", iCode);
            }
            return output;
        }

        /// <summary>
        /// Stops the wrapper and then ends the run with the given error flag and message, whether
        /// Stop returns 0, returns another code or throws.
        /// </summary>
        private void RunDismWrapperStop(bool bErrLogFlag, string strErr)
        {
            // Blocks the calling pool thread, checking once a second, until a wrapper start has
            // been recorded; the wait has no upper bound.
            while(IsStartd == false)
            {
                System.Threading.Thread.Sleep(1000);
            }
            _log.Info("RunDismWrapperStop Start");
            var dgCimStop = new DelegateDismWrapperStop(DpmDismWrapper.Stop);

            AsyncCallback end = delegate(IAsyncResult ar)
            {
                try
                {
                    var iCimStopRet = dgCimStop.EndInvoke(ar);
                    if (iCimStopRet == 0)
                    {
                        _log.Info("Stop DismWrapper successfully.");
                        EndFunction(bErrLogFlag, strErr);
                    }
                    else
                    {
                        _log.Error(string.Format("Stop DismWrapper failed {0}.", iCimStopRet));
                        EndFunction(bErrLogFlag, strErr);
                    }              
                }
                catch (Exception ex)
                {
                    _log.Error(ex.Message);
                    _log.Error("RunDismWrapperStop failed.");
                    EndFunction(bErrLogFlag, strErr);
                }
            };
            dgCimStop.BeginInvoke(end, null);      
        }

        /// <summary>
        /// Send progress packet to server
        /// </summary>
        private ushort SendProgressToServer(byte _operationType,sbyte progress)
        {
            // Returns the reply opcode from SendProgress, or 0 when no connection object exists or
            // the send throws. The parameter hides the field of the same name.
            _log.Debug("SendProgressToServer Start");
           
            try
            {
                if(_brcomc !=null)
                {
                    return _brcomc.SendProgress(_operationType, progress);
                }
                _log.Error("System Error! Brcomc instance is null.");
            }
            catch(Exception ex)
            {
                _log.Error(ex.Message);
                         
            }
            _log.Error("SendProgressToServer failed.");
            return 0;
        }

        #endregion

        /// <summary>
        /// RunWinProbe
        /// </summary>
        private void RunWinProbe()
        {
            _log.Info("RunWinProbe Start");
            try
            {
                // Runs the probe on a pool thread. The callback does not read its result and
                // always ends the run as a success, so the machine reboots afterwards. The catch
                // covers only failures while queuing the call.
                var dgWinProbe = new DelegateWinProbe(DpmWinProbe.Run);
                AsyncCallback callback = delegate (IAsyncResult ar)
                {
                    // EndFunction
                    EndFunction(false, null);
                };
                dgWinProbe.BeginInvoke(callback, null);
            }
            catch(Exception ex)
            {
                _log.Error(ex.Message);
                _log.Error("RunWinProbe failed.");
                EndFunction(true, ex.Message);
            }

        }

        /// <summary>
        /// Win PE Desktop End
        /// </summary>
        private void EndFunction(bool bErrLogFlag, string strErr)
        {
            // Called from pool threads when a run finishes. A true flag is recorded in IsErrored,
            // but a false flag does not clear an earlier error.
            _log.Debug("EndFunction Start");

            if(bErrLogFlag)
            {
                MainForm.IsErrored = bErrLogFlag;
            }          
            try
            {
                // Share clean-up and log upload happen only when the primary MAC is known; without
                // it the method goes straight to the reboot-or-dialog decision.
                if (!string.IsNullOrEmpty(DPMSettinInfo.sPrimaryMAC))
                {
                    // Disk probe runs skip this step; backup and restore runs remove the share
                    // mapping here, and for a failed or cancelled backup they also delete the
                    // images.
                    if (_operationType != OperationType.DISKPROBE)
                    {
                        DeleteCIFSAccess(bErrLogFlag);
                    }

                    if (_brcomc != null)
                    {
                        _brcomc.SocketClose();
                    }

                    // The program folder holds the uploadlog folder, the archive and the
                    // downloaded list files used below.
                    var baseDirectory = AppDomain.CurrentDomain.BaseDirectory;
                    if (string.IsNullOrEmpty(baseDirectory))
                    {
                        _log.Error("Get baseDirectory failed.");
                    }
                    else 
                    {
                        //Collect Log File
                        if (CollectLogFile())
                        {
                            _log.Info("Gather log successfully.");
                            var logFileName = string.Empty;
                            // Archive name: the MAC without dashes in upper case, then the
                            // operation name if one was set, then "_Error" for failed runs.
                            // Example: MAC 00-1a-2b-3c-4d-5e with no operation name and an error
                            // gives 001A2B3C4D5E_Error.zip.
                            if (string.IsNullOrEmpty(DPMSettinInfo.sOperationType))
                            {
                                logFileName = DPMSettinInfo.sPrimaryMAC.Replace("-", "").ToUpper();
                            }
                            else
                            {
                                logFileName = DPMSettinInfo.sPrimaryMAC.Replace("-", "").ToUpper() + DPMSettinInfo.sOperationType;
                            }
                            
                            if (bErrLogFlag)
                            {
                                logFileName = logFileName + "_Error";
                            }

                            // The uploadlog folder filled by Gather_dpmuploadList is zipped beside
                            // the program. The plain concatenation relies on BaseDirectory ending
                            // with a separator.
                            if (DPMZip.CompressDirectory(baseDirectory + "uploadlog", baseDirectory + logFileName + ".zip", false))
                            {
                                _log.Info( "Compress log " + logFileName + ".zip.");
                                var runCmd = "Winftc.exe";
                                // Winftc.exe is run with U, the server IP, the local zip, the
                                // remote folder and the file-transfer port to upload the archive.
                                var args = " U " + DPMSettinInfo.sDPMServerIP +" " + baseDirectory + logFileName + ".zip  upload\\winpedpmupload " + DPMSettinInfo.iFTUnicastPort.ToString();
                                _log.Info( runCmd + args);
                                //Upload log
                                if (0 == DPMUtils.RunExe(runCmd, args))
                                {
                                    _log.Info("Log upload successfully.");
                                }
                                else
                                {
                                    _log.Error("Log upload failed.");
                                }
                            }
                            else
                            {
                                _log.Error("Compress log " + logFileName + ".zip failed.");
                            }
                        }
                    }

                }              
            }
            catch (Exception ex)
            {
                _log.Error(ex.Message);
            }

            // Reboot system
            if (bErrLogFlag == false || DPMSettinInfo.RebootAfterErrorForPE == DPMBrcomcConst.RebootAfterError)
            {
                if(_operationInfo !=  null)
                {
                    if (_operationInfo.OpCode == OpCode.CANCEL)
                    {
                        // After a server cancel, a 15-second countdown is logged one line per
                        // second, so it shows in the log box before the reboot.
                        for(int i = 15; i > 0; i--)
                        {
                            _log.Info(string.Format("Reboot system after {0}s!", i));
                            System.Threading.Thread.Sleep(1000);
                        }
                    }
                }
                _log.Info("Reboot System will start.");
                RebootSystem();
            }
            else
            {
                // Show Dialog
                // Shown from the UI thread, which owns this form (EndFunction runs on pool threads).
                Invoke((MethodInvoker)delegate
                {
                // Invoke keeps the calling pool thread waiting until the dialog is closed; the
                // form itself stays open because FormClosing always cancels.
                DpmMessageBox MessageBoxDlg = new DpmMessageBox("DPMWinPEDesktop Failed.", strErr);
                MessageBoxDlg.ShowDialog(this);
                });
            }

        }

        /// <summary>
        /// Delete CIFS Access
        /// </summary>
        private void DeleteCIFSAccess(bool bErrLogFlag)
        {
            // Finds the mapped share in the output of net use, deletes the backup images on it
            // when a backup failed or was cancelled, and then removes every mapping.
            int idx = -1;
            var output = string.Empty;
            var shareFoler = string.Empty;
            try
            {
                // Without operation info no share path is known, so there is nothing to look for.
                if (_operationInfo == null)
                {
                    return;
                }

                _log.Info("DeleteCIFSAccess Start");

                if(0 != DPMUtils.RunPsScript("net use", ref output))
                {
                    _log.Error("NET USE Commmand Failed.");
                    return;
                }
                _log.Info("NET USE successfully.");


                StringReader reader = new StringReader(output); 
                var line = string.Empty;
                // Takes the first line that contains the share path; after the loop, line still
                // holds that line.
                while ((line = reader.ReadLine()) != null)
                {
                    idx = line.IndexOf(_operationInfo.CIPSShareFolder);
                    if(-1 != idx)
                    {                      
                        break;                
                    }

                }
                // If the share is not listed, the method returns before net use * /del, so other
                // mappings are left in place.
                if (idx == -1)
                {

                    _log.Error("CIFS Access not found.");
                    return;
                }   

                if(_operationType == OperationType.BACKUP)
                {
                    //Find Drive Mount folder
                    var  splitarr = line.Split(':') ;
                    // The drive letter is the last word before the first colon. Example: the line
                    // OK   Z:   \\srv\share splits to "OK   Z", and the text after the last space
                    // gives Z.
                    if (splitarr.Length < 2)
                    {

                        _log.Error("CIFS Share Folder not found.");
                        return;
                    }
                    idx = splitarr[0].LastIndexOf(' ');
                    shareFoler = splitarr[0].Substring(idx + 1);
                    _log.Info("NET USE folder " + shareFoler + ":");

                    //Delete drive : image
                    if (true == bErrLogFlag || _operationInfo.OpCode == OpCode.CANCEL)
                    {
                        // Each image of the scenario is deleted from the mapped drive if it
                        // exists; a failure on one file is logged and the rest are still tried.
                        for (idx = 0; idx < _operationInfo.ImageName.Count; idx++)
                        {
                            try
                            {
                                var imageFile = shareFoler + ":\\" + _operationInfo.ImageName[idx];
                                _log.Info("Image File:" + imageFile);
                                if (File.Exists(imageFile))
                                {
                                    File.Delete(imageFile);
                                    _log.Info("Delete " + imageFile + ".");
                                }
                            }
                            catch (Exception ex)
                            {
                                _log.Error(ex.Message);
                                continue;
                            }
                        }
                    }
                }
               
                // * removes all mappings, not only the scenario share, and /y answers the
                // confirmation.
                DPMUtils.RunPsScript("net use * /del /y");
                _log.Info("Delete CIFS Access end.");
            }
            catch (Exception ex)
            {
                _log.Error(ex.Message);
                _log.Error("DeleteCIFSAccess failed.");
            }

        }

        /// <summary>
        /// DownLoad Backup or Restore Configuration File 
        /// </summary>
        private void DownLoadBackupRestoreConf()
        {
            _log.Debug("DownLoadBackupRestoreConf Start");
            // Downloads the settings file from the server into the program folder and overrides
            // DPMSettinInfo values from it. Failures are only logged, so the run continues with
            // the values already set.
            try
            {
                string strLine = string.Empty;
                string baseDirectory = AppDomain.CurrentDomain.BaseDirectory;
                if (string.IsNullOrEmpty(baseDirectory))
                {
                    _log.Error("Get BaseDirectory Failed.");
                    _log.Error("Download BackupRestoreConfWinPE.ini failed.");
                    return;
                }
                var confPath = "FD-Linux\\config\\BackupRestoreConfWinPE.ini";
                var runCmd = "Winftc.exe";
                // Winftc.exe with D, the server IP, the remote path, the local folder and the port
                // downloads the file.
                var args = " D " + DPMSettinInfo.sDPMServerIP + " " + confPath + " " + baseDirectory + " " + DPMSettinInfo.iFTUnicastPort.ToString();
                _log.Info(runCmd + args);
                
                // run download cmd
                if (0 != DPMUtils.RunExe(runCmd, args))
                {
                    _log.Error("Run Winftc.exe to download BackupRestoreConfWinPE.ini failed.");
                    return;
                }
                _log.Info("Download BackupRestoreConfWinPE.ini sucessfully.");

                // The file is read from the program folder, where Winftc.exe placed it.
                var sr = new StreamReader(baseDirectory + "\\BackupRestoreConfWinPE.ini");
                while ((strLine = sr.ReadLine()) != null)
                {
                    try
                    {
                        // Lines starting with # are comments. Other lines are key=value pairs, and
                        // only the first two parts of a split on '=' are used.
                        if (strLine.StartsWith("#"))
                        {
                            continue;
                        }

                        var strArr = strLine.Split('=');
                        // Lines without '=', or with an empty key or value before trimming, are
                        // skipped; after trimming, a value made only of spaces is skipped too.
                        if (strArr.Length < 2 || strArr[0] == string.Empty || strArr[1] == string.Empty)
                        {
                            continue;
                        }

                        strArr[0] = strArr[0].Trim();
                        strArr[1] = strArr[1].Trim();
                        if (strArr[1] == "")
                        {
                            continue;
                        }

                        // Every value must be an integer. A non-number throws, and the catch below
                        // skips only that line, even when the key is unknown.
                        var iTmp = Convert.ToInt32(strArr[1]);

                        switch (strArr[0])
                        {
                            // BrComMsg Communicate UnicastSendTimeoutSec
                            case "UnicastSendTimeoutSec":
                                // Each setting is applied only inside its allowed range; otherwise
                                // the current value stays and is logged. For example, a value
                                // below SEND_RECV_TIMEOUT_MIN leaves the earlier timeout in place.
                                if (iTmp >= DPMDefaultConfInfo.SEND_RECV_TIMEOUT_MIN)
                                {
                                    DPMSettinInfo.UnicastSendTimeoutSec = iTmp;
                                }
                                _log.Info("UnicastSendTimeoutSec: " + DPMSettinInfo.UnicastSendTimeoutSec.ToString());
                                break;

                            // BrComMsg Communicate UnicastRecvTimeoutSec
                            case "UnicastRecvTimeoutSec":
                                if (iTmp >= DPMDefaultConfInfo.SEND_RECV_TIMEOUT_MIN)
                                {
                                    DPMSettinInfo.UnicastRecvTimeoutSec = iTmp;
                                }
                                _log.Info("UnicastRecvTimeoutSec : " + DPMSettinInfo.UnicastRecvTimeoutSec.ToString());
                                break;

                            // Client Display Progress Times
                            case "DispIntervalTimes":
                                if (iTmp >= DPMDefaultConfInfo.SEND_RECV_TIMEOUT_MIN)
                                {
                                    DPMSettinInfo.DispIntervalTimes = iTmp;
                                }
                                _log.Info("DispIntervalTimes : " + DPMSettinInfo.DispIntervalTimes.ToString());
                                break;

                            // Client Check Disk Resource Completed Timeout Value.
                            case "DiskCheckTimeoutSec":
                                // The disk check timeout is the only setting checked against an
                                // upper bound as well as a lower one.
                                if (iTmp >= DPMDefaultConfInfo.DISK_CHECK_TIMEOUT_MIN && iTmp <= DPMDefaultConfInfo.DISK_CHECK_TIMEOUT_MAX)
                                {
                                    DPMSettinInfo.DiskCheckTimeoutSec = iTmp;
                                }
                                _log.Info("DiskCheckTimeoutSec : " + DPMSettinInfo.DiskCheckTimeoutSec.ToString());
                                break;

                            //Disk Backup/Restore Progress Notify Retry Times
                            case "ProgressRetryTimesForPE":
                                if (iTmp >= DPMDefaultConfInfo.SEND_RECV_TIMEOUT_MIN)
                                {
                                    DPMSettinInfo.ProgressRetryTimesForPE = iTmp;
                                }
                                _log.Info("ProgressRetryTimesForPE : " + DPMSettinInfo.ProgressRetryTimesForPE.ToString());
                                break;

                            //Disk Backup/Restore Progress Notify Interval Time
                            case "ProgressIntervalTimeForPE":
                                if (iTmp >= DPMDefaultConfInfo.SEND_RECV_TIMEOUT_MIN)
                                {
                                    DPMSettinInfo.ProgressIntervalTimeForPE = iTmp;
                                }
                                _log.Info("ProgressIntervalTimeForPE : " + DPMSettinInfo.ProgressIntervalTimeForPE.ToString());
                                break;

                            //Disk Backup/Restore Progress To Server Retry Times
                            case "ProgressToSvrRetryTimesForPE":
                                if (iTmp >= DPMDefaultConfInfo.SEND_RECV_TIMEOUT_MIN)
                                {
                                    DPMSettinInfo.ProgressToSvrRetryTimesForPE = iTmp;
                                }
                                _log.Info("ProgressToSvrRetryTimesForPE : " + DPMSettinInfo.ProgressToSvrRetryTimesForPE.ToString());
                                break;

                            //Disk Backup/Restore Progress To Server Interval Time
                            case "ProgressToSvrIntervalTimesForPE":
                                if (iTmp >= DPMDefaultConfInfo.SEND_RECV_TIMEOUT_MIN)
                                {
                                    DPMSettinInfo.ProgressToSvrIntervalTimesForPE = iTmp;
                                }
                                _log.Info("ProgressToSvrIntervalTimesForPE : " + DPMSettinInfo.ProgressToSvrIntervalTimesForPE.ToString());
                                break;

                            //Disk Backup/Restore Reboot After Error in WinPE
                            case "RebootAfterErrorForPE":
                                // Only the two known reboot policy values are accepted;
                                // EndFunction compares the stored value against RebootAfterError.
                                if (iTmp == DPMBrcomcConst.RebootAfterError  || iTmp == DPMBrcomcConst.NoRebootAfterError)
                                {
                                    DPMSettinInfo.RebootAfterErrorForPE = iTmp;
                                }
                                _log.Info("RebootAfterErrorForPE : " + DPMSettinInfo.RebootAfterErrorForPE.ToString());
                                break;
                            default:
                                break;
                        }
                      
                    }
                    catch (Exception ex)
                    {
                        _log.Error(ex.Message);
                        continue;
                    }
                }
                sr.Close();
            }
            catch (Exception ex)
            {
                _log.Error(ex.Message);
                _log.Error("DownLoadBackupRestoreConf Failed.");
            }
        }

        /// <summary>
        /// Gather dpmuploadList
        /// </summary>
        private bool Gather_dpmuploadList()
        {
            // Downloads the server's upload list and copies each listed file into the uploadlog
            // folder. It returns false only when setup fails: no system drive, no base folder, a
            // failed download, a missing list or an outer exception. A bad entry is logged and
            // skipped.
            _log.Debug("Gather_dpmuploadList Start.");

            try
            {
                string strLine = string.Empty;
                bool systemDriveFlag = false;
                var tmpPath = string.Empty;
                var fileName = string.Empty;
                var driveRoot = string.Empty;
                var confPath = "upload\\winpedpmupload\\winpedpmupload.list";
                var systemDrive = Environment.GetEnvironmentVariable("systemdrive");
                if (string.IsNullOrEmpty(systemDrive))
                {
                    _log.Error("Get SystemPath failed.");
                    return false;
                }
                _log.Info("SystemDrive:" + systemDrive);
                // A bare drive such as X: becomes X:\ because Path.Combine("X:", name) would give
                // the drive-relative path X:name.
                if (!systemDrive.EndsWith("\\"))
                {
                    systemDrive = systemDrive + "\\";
                }

                var baseDirectory = AppDomain.CurrentDomain.BaseDirectory;
                if (string.IsNullOrEmpty(baseDirectory))
                {
                    _log.Error("Get baseDirectory failed.");
                    return false;
                }
                _log.Info("BaseDirectory:" + baseDirectory);
                // uploadlog is created when missing so that the copies below have a target; it is
                // the folder EndFunction zips.
                if (!Directory.Exists(baseDirectory + "uploadlog"))
                {
                    Directory.CreateDirectory(baseDirectory + "uploadlog");
                    _log.Info("Create uploadlog folder.");
                }

                var runCmd = "Winftc.exe";
                var args = " D " + DPMSettinInfo.sDPMServerIP + " " + confPath + " " + baseDirectory + " " + DPMSettinInfo.iFTUnicastPort.ToString();
                _log.Info(runCmd + args);

                // Run download cmd
                if (0 != DPMUtils.RunExe(runCmd, args))
                {
                    _log.Error("winpedpmupload.list download failed.");
                    return false;
                }
                _log.Info("winpedpmupload.list download successfully.");

                // Check winpedpmupload.list file is exsits.
                var uploadFile = Path.Combine(baseDirectory, "winpedpmupload.list");
                // Winftc.exe may report success, but the copy step needs the list file on disk, so
                // its presence is checked separately.
                if (!File.Exists(uploadFile))
                {
                    _log.Error("winpedpmupload.list not found.");
                    return false;
                }

                var sr = new StreamReader(uploadFile);
                while ((strLine = sr.ReadLine()) != null)
                {
                    try
                    {
                        // Trim
                        strLine = strLine.Trim();

                        // Ignore null
                        if (strLine == string.Empty)
                        {
                            continue;
                        }

                        // System Drive file or folder
                        if (string.Equals(strLine, "#SystemDrive"))
                        {
                            systemDriveFlag = true;
                            continue;
                        }

                        if (string.Equals(strLine, "#BaseDirectory"))
                        {
                            systemDriveFlag = false;
                            continue;
                        }

                        // #SystemDrive switches the following entries to the system drive, and
                        // #BaseDirectory switches back to the program folder, which is also the
                        // default before any marker. Path.Combine returns an entry unchanged when
                        // it is already rooted.
                        if (systemDriveFlag)
                        {
                            tmpPath = Path.Combine(systemDrive, strLine);
                            driveRoot = systemDrive;
                        }
                        else
                        {
                            tmpPath = Path.Combine(baseDirectory, strLine);
                            driveRoot = baseDirectory;
                        }

                        fileName = Path.GetFileName(tmpPath);
                        // For a wildcard entry only the name part is used as the search pattern,
                        // and the search covers the top level of the root alone. Example: under
                        // #SystemDrive, logs\*.txt searches X:\ for *.txt, not X:\logs.
                        if (tmpPath.Contains("*"))
                        {
                            DirectoryInfo folder = new DirectoryInfo(driveRoot);              
                            foreach (FileInfo file in folder.GetFiles(fileName, SearchOption.TopDirectoryOnly))
                             {               
                                if (!File.Exists(file.FullName))
                                {
                                    _log.Info(file.Name + " not found.");
                                    continue;
                                }
                                _log.Info("Upload File: " + file.Name);
                                // Files are copied flat by name with overwrite, so two entries
                                // with the same file name leave only the later copy.
                                File.Copy(file.FullName, Path.Combine(baseDirectory, "uploadlog", file.Name), true);
                            }
                        }
                        else
                        {
                            if (!File.Exists(tmpPath))
                            {
                                _log.Info(fileName + " not found.");
                                continue;
                            }
                            _log.Info("Upload File: " +fileName);
                            File.Copy(tmpPath, Path.Combine(baseDirectory, "uploadlog", fileName), true);
                        }
                    }
                    catch (Exception ex)
                    {
                        _log.Error(ex.Message);
                        continue;
                    }
                }
                sr.Close();
            }
            catch (Exception ex)
            {
                _log.Error(ex.Message);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Reboot System
        /// </summary>
        private void RebootSystem()
        {
            _log.Debug("RebootSystem Start");
            // Runs wpeutil reboot through a hidden cmd.exe fed on standard input. The exit line
            // ends cmd, and the method waits in one-second slices for it to finish. Errors are
            // only logged.
            Process process = new Process();
            try
            {
                process.StartInfo.FileName = "cmd.exe";
                process.StartInfo.UseShellExecute = false;
                process.StartInfo.RedirectStandardInput = true;
                process.StartInfo.RedirectStandardOutput = false;
                process.StartInfo.RedirectStandardError = true;
                process.StartInfo.CreateNoWindow = true;
                process.Start();

                var command = "wpeutil reboot";
                process.StandardInput.WriteLine(command);
                process.StandardInput.WriteLine("exit");
                while (process.HasExited == false)
                {
                    process.WaitForExit(1000);
                }

            }
            catch (Exception ex)
            {
                _log.Error(ex.Message);
                _log.Error("RebootSystem failed.");
            }
            finally
            {
                if (process != null)
                {
                    process.Close();
                    process.Dispose();
                }
            }
        }

        private bool CollectLogFile()
        {
            _log.Debug("CollectLogFile Start.");
            // Runs network.bat with network.log as its output path, ignoring its result, and then
            // gathers the listed files; the return value reflects only Gather_dpmuploadList.
            var ret = false;
            try
            {
                var baseDirectory = AppDomain.CurrentDomain.BaseDirectory;
                if (string.IsNullOrEmpty(baseDirectory))
                {
                    _log.Error("Get CurrentPath failed.");
                    return ret;
                }

                var path = Path.Combine(baseDirectory, "network.bat");
                var fileName = Path.Combine(baseDirectory, "network.log");
                // Collect network.bat execute result.
                DPMUtils.RunPsScript(path + " \"" + fileName + "\"");     
                // Gather dpmuploadList
                ret = Gather_dpmuploadList();
                if (!ret)
                {
                    _log.Error("Gather_dpmuploadList failed.");
                }
            }
            catch (Exception ex)
            {
                _log.Error(ex.Message);
                _log.Error("CollectLogFile failed.");
            }

            return ret;
        }

        /// <summary>
        /// Called from the watcher thread, this posts itself to the UI thread, where InvokeRequired
        /// is false and the text is appended.
        /// </summary>
        private void AppendLog(string logText)
        {
            if (textBoxLog.InvokeRequired)
            {
                var dg = new DelegateOutputLog(AppendLog);
                // Posted without waiting, so the watcher never waits on the UI thread that joins it.
                textBoxLog.BeginInvoke(dg, logText);
                return;
            }

            textBoxLog.AppendText(logText);
        }

        /// <summary>
        /// Runs on the watcher thread until _logWatching is cleared. Each pass takes the events
        /// buffered in the memory appender and then empties it.
        /// </summary>
        private void LogWatcher()
        {
            while (_logWatching)
            {
                var es = _logger.GetEvents();
                if (es == null || es.Length == 0)
                {
                    Thread.Sleep(100); // without it this loop kept one CPU core busy
                    continue;
                }

                _logger.Clear();

                foreach (var e in es)
                {
                    // Debug events reach the appender but are not shown; only Info and higher
                    // levels are.
                    if (e.Level < Level.Info)
                    {
                        continue;
                    }

                    // Each line is the event time to the millisecond, then the rendered message,
                    // then CRLF.
                    var text = string.Format("{0:yyyy-MM-dd HH:mm:ss.fff} {1}\r\n", e.TimeStamp, e.RenderedMessage);
                    AppendLog(text);
                }
            }
        }

        /// <summary>
        /// Every close request is refused with a warning, so the run cannot be ended from the
        /// window.
        /// </summary>
        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            MessageBox.Show("Task is running now, please wait a moment.", "DPMWinPEDesktop", MessageBoxButtons.OK,
                MessageBoxIcon.Warning);
            e.Cancel = true;
        }

        // The watcher stops only when the form has closed, not when a close is cancelled.
        private void MainForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            _logWatching = false;
            // Join waits for the watcher to see the cleared flag, which takes at most one 100 ms
            // sleep or the batch it is currently posting.
            _threadLogWatcher.Join();
        }

    }
}
