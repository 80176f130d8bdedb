/*
 * Runs a fixed sequence of host checks for a deployment server and writes the results into a
 * timestamped report folder next to the executable. Main runs the steps in order: a DHCP conflict
 * probe through an external tool, a DHCP scope dump, parsing of firewall profiles and per-service
 * rules from netsh output, a read of service states, and a database-driven TCP and ping
 * reachability test of managed machines. Each step stores what it finds in static fields, and raw
 * command output goes to log files in the folder's Log subdirectory. m_ExcutedStepsFlag records
 * the last finished step, and WriteReport uses it to write only the sections that have data, both
 * at a normal end and after Ctrl+C or Ctrl+Break.
 */
using System;
using System.Diagnostics;
using System.ServiceProcess;
using System.IO;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Net.NetworkInformation;
using Microsoft.Win32;
using System.Data.Odbc;

namespace DPMEnvCheck
{
    /// <summary>
    /// All state lives in static fields shared by the steps. The lists and dictionaries are only
    /// ever added to and never cleared, so every check method expects to run once per process.
    /// </summary>
    class Program
    {
        /// <summary>
        /// Start time in a readable form. Main sets it before CreateReport reads it for the report
        /// header.
        /// </summary>
        private static string strNowTime4Report = null;//レポートの時間
        /// <summary>
        /// Set by CheckDHCPInfo when the scope dump has an option 60 line naming PXEClient.
        /// WriteDHCPSetting only reads it when an IP range was also found.
        /// </summary>
        private static bool IsSetOption60Info = false;         
        /// <summary>
        /// Set by CheckDHCPInfo when one line of the dump contains the server, scope and "Add
        /// iprange" markers together.
        /// </summary>
        private static bool IsSetIprangeInfo = false;            
        /// <summary>
        /// Firewall profiles that CheckCurrentprofile parses from the currentprofile output. Main
        /// creates one rule-state dictionary per entry, keyed by its profile type, before any rule
        /// is checked, and WriteFireWallResult walks the list in the same order.
        /// </summary>
        private static List<CurrentProfile> currentProfileList = new List<CurrentProfile>();//CurrentProfile情報

        //firewall
        private static Dictionary<string, Dictionary<string, FireWallRuleState>> m_CurrentProfilesServiceRulesState = new Dictionary<string, Dictionary<string, FireWallRuleState>>();

        //dhcp
        private static bool IsDHCPRunning = false;                    
        /// <summary>
        /// UseDHCPPort value from the PXE registry key, or -1 when the key was missing.
        /// WriteDHCPSetting picks the THESAME text for 0 and the NOTTHESAME text for 1.
        /// </summary>
        private static int UseDHCPPort = -1;                          
        /// <summary>
        /// DHCPServerLessMode value from the main registry key, or -1 when it was not read. A value
        /// of 1 picks the less-mode report text. In the status part, every other value that was
        /// read is reported as not less mode.
        /// </summary>
        private static int DHCPServerLessMode = -1;                   
        /// <summary>
        /// Keyed by the first comma field inside the DHCP tool's Client(...) text. Each entry holds
        /// the local address and the distinct server addresses that answered for it. GetSendInfo
        /// fills the address and GetReceInfo fills the server list.
        /// </summary>
        private static Dictionary<string, DhcpServerInfo> m_DHCPInfos = new Dictionary<string, DhcpServerInfo>();

        //PortとDir情報
        private static string m_PortiniDir = "";                       
        /// <summary>
        /// Comma-separated service names from the InstalledServices registry value. When it is
        /// empty, CheckDPMServiceStatus reports failure without querying any service.
        /// </summary>
        private static string m_InstalledServiceStr = "";             
        //データベース情報
        private static int m_DBRemoteFlag = DBType.LOCAL_SQLSERVER;    
        /// <summary>
        /// Starts as Windows authentication until the registry says otherwise. ConnectToDB combines
        /// it with m_DBRemoteFlag to choose the form of the connection string.
        /// </summary>
        private static int m_WinAuthen = WinAuthentication.YES;        
        /// <summary>
        /// Local address that ConnectToClient binds every probe socket to. An empty value means it
        /// binds to any local address.
        /// </summary>
        private static string m_ServerIPaddress = "";                  
        private static string m_DBUserName = "";                     
        private static string m_DBConvertDir = "";                     
        /// <summary>
        /// Password value from the registry. Before it goes into the connection string,
        /// ConvertDBPWD replaces it with the output of dbconvert.exe, or empties it if the
        /// conversion fails.
        /// </summary>
        private static string m_DBPWD = "";                            
        private static string m_DBIP = "";                             
        private static string m_DBInstanseName = "";                 
        /// <summary>
        /// Set by ConnectToDB. It makes GetClientInfoFromDB use the PostgreSQL query text instead
        /// of the SQL Server one.
        /// </summary>
        private static bool m_PostgreSQLFlag = false;               
        /// <summary>
        /// The ports start at their defaults, and only a positive integer read from port.ini
        /// replaces one.
        /// </summary>
        private static int m_RemoteSQLPort = DPMDefaultPortInfo.RemoteSQLPort;  
        private static int m_PostgrePort = DPMDefaultPortInfo.PostgrePort;     
        /// <summary>
        /// Remote TCP port that ConnectToClient connects to on every client IP before sending the
        /// ENQ bytes.
        /// </summary>
        private static int m_ShutdownRebootPort = DPMDefaultPortInfo.ShutdownRebootPort;  

        //SETTINGファイル
        private static string m_CheckSetting = DPMDefaultNetworkSettingInfo.NetworkCheckFlag; 
        /// <summary>
        /// Retry settings from EnvCheckSetting.ini. The count is the number of extra attempts, so 2
        /// means up to three tries. The interval is in seconds and is waited between attempts.
        /// </summary>
        private static int m_RetryCount = DPMDefaultNetworkSettingInfo.RetryCount;          
        private static int m_RetryInterval = DPMDefaultNetworkSettingInfo.RetryInterval;    
        /// <summary>
        /// Send and connect timeouts are in seconds and are multiplied by 1000 where they are used.
        /// The connect timeout also limits each ping.
        /// </summary>
        private static int m_SendTimeout = DPMDefaultNetworkSettingInfo.SendTimeout;        
        private static int m_ConnectTimeout = DPMDefaultNetworkSettingInfo.ConnectTimeout;    
        /// <summary>
        /// Starts as failed, so every step that needs the database stays off unless ConnectToDB
        /// actually opens the connection. GetClientInfoFromDB can later lower it to
        /// FailedToGetClientInfo.
        /// </summary>
        private static int m_ConnectDBFlag = ConnectionResult.FailedToConnectDB;            
        /// <summary>
        /// The single connection. ConnectToDB opens it, GetClientInfoFromDB queries through it, and
        /// WriteReport closes it when it writes the database section.
        /// </summary>
        private static OdbcConnection m_odbcCon = new OdbcConnection();                    

        //ターゲット情報
        private static List<string> m_TargetMACList = new List<string>();
        /// <summary>
        /// The target lists come from the sections of EnvCheckSetting.ini and are used only when
        /// the check setting is YES. Duplicates are dropped while the lists are read.
        /// </summary>
        private static List<string> m_TargetNameList = new List<string>();
        private static List<string> m_TargetGroupNameList = new List<string>();
        private static List<string> m_TargetIPList = new List<string>();
        /// <summary>
        /// Target IPs that no managed client has claimed yet. GetClientListFromTagetInfo removes
        /// matched addresses, and ConnectToClients pings only the ones that remain.
        /// </summary>
        private static List<string> m_UnmanagedIPList = new List<string>();

        // info
        private static List<ClientInfo> m_clientList = new List<ClientInfo>();
        /// <summary>
        /// Ping results for the remaining unmanaged IPs. WritePingResult prints them after the
        /// client blocks.
        /// </summary>
        private static List<IPInfo> m_PingClientList = new List<IPInfo>();
        /// <summary>
        /// CallBackMethod signals it when an asynchronous connect finishes. Because every connect
        /// shares this one event, connects have to run one at a time.
        /// </summary>
        private static System.Threading.ManualResetEvent TimeoutObject = new System.Threading.ManualResetEvent(false);

        //DPMSERVICESの状態
        private static Dictionary<string, bool> m_DPMServicesStartStatus = new Dictionary<string, bool>();
        // Writer
        private static StreamWriter m_writer = null;
        // 実行工程
        private static int m_ExcutedStepsFlag = 0;
        //
        private static bool m_CancelFlag = false;
        // registry
        public static string DPMRootName = @"SOFTWARE\CALTETIX\DeploymentManager";
        /// <summary>
        /// Both keys are opened under HKLM. PXERootName holds UseDHCPPort, and MtftpdRootName holds
        /// BASE_DIR, the folder that contains port.ini.
        /// </summary>
        public static string PXERootName = @"SOFTWARE\CALTETIX\DeploymentManager\PXE\ProxyDHCP";
        public static string MtftpdRootName = @"SOFTWARE\CALTETIX\DeploymentManager\PXE\Mtftpd";

        /// <summary>
        /// Runs every check in a fixed order and records each finished step in m_ExcutedStepsFlag.
        /// The final WriteReport, or the partial one written by the cancel handler, therefore holds
        /// exactly the sections that completed. Failures while creating the folders or the report
        /// end the run before any check. Later failures only change what the report says.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            //単一プロセス
            bool createdNew = false;
            // A named mutex created with initial ownership. createdNew is false when another
            // process already owns the name, so a second instance waits for a key and then quits.
            System.Threading.Mutex mutex = new System.Threading.Mutex(true, "DPM_EnvirommentCheck_Single", out createdNew);
            if (!createdNew)
            {
                Console.WriteLine("The program is already running.");
                Console.WriteLine("Press any key to exit.");
                Console.ReadKey();
                return;
            }
            
            DateTime dtNow = DateTime.Now;
            // One DateTime supplies both the folder name and the report header, so they always
            // match. The folder form yyyyMMddHHmmss gives 14 digits with no separators.
            string nowTime4Folder = dtNow.ToString("yyyyMMddHHmmss");   
            // The report time uses slashes and colons for readability. The folder name uses the
            // compact form because Windows file names cannot contain those characters.
            strNowTime4Report = dtNow.ToString("yyyy/MM/dd HH:mm:ss");//レポートの時間

            String procFolderPath = AppDomain.CurrentDomain.BaseDirectory;
            // The report goes in EnvReport\<timestamp> next to the executable, and the logs go one
            // level deeper in Log.
            string rptfolderPath = Path.Combine(procFolderPath, "EnvReport", nowTime4Folder); 
            string logfolderPath = Path.Combine(rptfolderPath, "Log");
            String result;
            // ディレクトリ作成 
            try
            {
                // An existing folder is reused. Because the name includes seconds, two runs in the
                // same second share a folder, and CreateReport recreates the report in it.
                if (!Directory.Exists(rptfolderPath))
                {
                    if (Directory.CreateDirectory(rptfolderPath) == null)
                    {
                        Console.WriteLine(GetMessageString("CONSOLE_ERROR_FOLDER_CREATE"));
                        return;
                    }
                }

                // The report header is written before the Log folder exists. Every later section
                // is appended to this same file by WriteReport.
                if (!CreateReport(rptfolderPath + @"/DPMEnvCheck.txt"))
                {
                    return;
                }

                if (!Directory.Exists(logfolderPath))
                {
                    if (Directory.CreateDirectory(logfolderPath) == null)
                    {
                        Console.WriteLine(GetMessageString("CONSOLE_ERROR_FOLDER_CREATE"));
                        return;
                    }
                } 
            }
            catch(Exception ex)
            {
                Console.WriteLine(GetMessageString("CONSOLE_ERROR_FOLDER_CREATE"));
                Console.WriteLine(GetMessageString("CONSOLE_ERROR_FOLDER_CREATE_MSG") + ex.Message);
                return;
            }

            // Ctrl+C or Ctrl+Break before the END step writes whatever the report has so far,
            // appends a cancel message and exits the process. After END the key press is
            // cancelled, so the final report cannot be cut short.
            Console.CancelKeyPress += delegate(object sender, ConsoleCancelEventArgs e)
            {
                if (e.SpecialKey == ConsoleSpecialKey.ControlC
                    || e.SpecialKey == ConsoleSpecialKey.ControlBreak)
                {
                    // m_ExcutedStepsFlag becomes END only after the last check, so until then a
                    // cancellation is honoured.
                    if (m_ExcutedStepsFlag != ExcutedSteps.END)
                    {
                        e.Cancel = false;
                        // m_CancelFlag keeps WriteReport from printing its console error if
                        // writing the report fails during cancellation.
                        m_CancelFlag = true;

                        string strtmp = null;
                        if (e.SpecialKey == ConsoleSpecialKey.ControlC)
                        {
                            strtmp = string.Format(GetMessageString("MESSAGE_CANCEL"), GetMessageString("MESSAGE_CTRL_C"));
                        }
                        else
                        {
                            strtmp = string.Format(GetMessageString("MESSAGE_CANCEL"), GetMessageString("MESSAGE_CTRL_B"));
                        }
                       
                        Console.WriteLine(strtmp);

                        // If m_writer is already set, that writer is closed. Otherwise WriteReport
                        // writes the sections completed so far, gated by m_ExcutedStepsFlag.
                        if (null != m_writer)
                        {
                            m_writer.Close();
                        }
                        else
                        {
                            WriteReport(rptfolderPath + @"/DPMEnvCheck.txt");
                        }

                        // The cancel message is placed after the partial sections by the
                        // two-argument WriteReport, which only appends.
                        WriteReport(rptfolderPath + @"/DPMEnvCheck.txt", strtmp); 
                        strtmp = GetMessageString("MESSAGEREPORT");
                        Console.WriteLine(strtmp + rptfolderPath + @"/DPMEnvCheck.txt");
                        
                        // Ctrlキー操作でタスク終了
                        Environment.Exit(0);
                    }
                }

                // Ctrlキー操作を無効にしてtrueを設定する。falseを設定した場合は無視出来ない。
                e.Cancel = true;
            };
            
            // メッセージ
            Console.WriteLine(GetMessageString("MESSAGE_START"));
            //
            // DHCP二重起動チェックを開始する
            // 
            // メッセージ(DHCPチェック開始)
            Console.WriteLine(GetMessageString("MESSAGE_DHCPSTART"));
            
            // check DHCP duplicate（進捗率 0% - 12%）
            result = ExcuteCommandEx(Path.Combine("modules", "GetDHCPServerIP.exe"), ref ExcuteResult.dhcpDuplicationResult);

            // チェック結果を保存する
            CheckMutilDHCP(result);

            // write log
            WriteLog(logfolderPath + @"/GetDhcpServerIP.log", result);

            // メッセージ(DHCPチェック完了)
            string strMsgEndOK = GetMessageString("MESSAGE_DHCPEND_OK");
            string strMsgEndNG = GetMessageString("MESSAGE_DHCPEND_NG");
            // The external probe's exit code picks the message. Zero means its output was parsed
            // into m_DHCPInfos. Any other value, including the -1 preset by ExcuteCommandEx when
            // the tool cannot start, is reported as a failed check.
            Console.WriteLine((0 == ExcuteResult.dhcpDuplicationResult) ? strMsgEndOK : strMsgEndNG);
            
            // チェック工程更新
            m_ExcutedStepsFlag = ExcutedSteps.DHCP_DUPLICATION;
            
            // 
            // DHCPSRV Scope情報を取得する
            // 
            // メッセージ(DHCP Scopeチェック開始)
            Console.WriteLine(GetMessageString("MESSAGE_DHCPSCOPESTART"));

            // check DHCPServer service's status（進捗率 19%）
      
            if (ServiceIsRunning("DHCPServer"))
            {
                // IsDHCPRunning later decides whether WriteReport prints the scope details or a
                // not-running notice. The dump is parsed by CheckDHCPInfo, which also reads the
                // two registry mode values.
                IsDHCPRunning = true;

                // chcp 65001 change cmd.exe output encode to UTF8 to avoid garbled code
                result = ExcuteCommand("chcp 65001 & netsh dhcp server dump", ref ExcuteResult.dhcpSettingResult);

                // チェック結果を保存する
                CheckDHCPInfo(result);

                // write log
                WriteLog(logfolderPath + @"/DHCPDump.log", result);
            }
            else
            {
                // When the service is stopped, CheckDHCPInfo never runs, so DHCPServerLessMode and
                // UseDHCPPort stay at -1 and both scope flags stay false. The log still gets the
                // not-running text.
                IsDHCPRunning = false;

                result = GetMessageString("REPORT_DHCPSERVER_NOTRUNNING");
                WriteLog(logfolderPath + @"/DHCPDump.log", result);
            }

            // メッセージ(DHCP Scopeチェック完了)
            strMsgEndOK = GetMessageString("MESSAGE_DHCPSCOPEEND_OK");
            strMsgEndNG = GetMessageString("MESSAGE_DHCPSCOPEEND_NG");
            // This message follows dhcpSettingResult, the netsh exit code, and not IsDHCPRunning.
            Console.WriteLine((0 == ExcuteResult.dhcpSettingResult) ? strMsgEndOK : strMsgEndNG);
            
            // チェック工程更新
            m_ExcutedStepsFlag = ExcutedSteps.DHCP_SETTING;
            
            // 
            // FIREWALLルールを取得する
            // 
            // メッセージ(FIREWALLルールチェック開始)
            Console.WriteLine(GetMessageString("MESSAGE_FIREWALLSTART"));

            // check currentprofile（進捗率 0% 26% 49%）
            // chcp 65001 change cmd.exe output encode to UTF8 to avoid garbled code
            result = ExcuteCommand("chcp 65001 & netsh advfirewall show currentprofile", ref ExcuteResult.fwCurrentProfileResult);


            // Rules are checked only when the currentprofile command exited with 0. Otherwise
            // currentProfileList stays empty and the report prints the failure text for the
            // firewall step.
            if (0 == ExcuteResult.fwCurrentProfileResult)
            {
                // Profiles are parsed before any rule check, because CheckDPMRules needs each
                // profile's type both to match rules and as its dictionary key.
                CheckCurrentprofile(result);

                // write log
                WriteLog(logfolderPath + @"/FirewallRule.log", result);

                foreach (CurrentProfile currentprofile in currentProfileList)
                {
                    Boolean IsCurrentProfileStateOFF = currentprofile.IsCurrentProfileStateOFF;
                    Boolean IsfirewallPolicySetBlockAlways = currentprofile.IsfirewallPolicySetBlockAlways;

                    //for each currentprofile,check dpm rule. 
                    Dictionary<string, FireWallRuleState> currentServiceRulesState = new Dictionary<string, FireWallRuleState>();
                    // Every profile gets a rule dictionary even when its rules are skipped,
                    // because WriteFireWallResult stops at the first profile that has none.
                    // Dictionary.Add throws if two profiles have the same type.
                    m_CurrentProfilesServiceRulesState.Add(currentprofile.currentProfileType, currentServiceRulesState);

                    // The condition reduces to: the profile is on and its policy is not
                    // BlockInboundAlways. A profile that is off, or one that blocks all inbound
                    // traffic, gets no per-rule check, and the report explains those two cases
                    // instead.
                    if (!IsCurrentProfileStateOFF   //current profile state is not OFF
                        && !(!IsCurrentProfileStateOFF & IsfirewallPolicySetBlockAlways))  //and not Block All
                    {
                        CheckDPMRules(logfolderPath, currentprofile);
                    }
                }
            }

            // メッセージ(FIREWALLルールチェック完了)
            strMsgEndOK = GetMessageString("MESSAGE_FIREWALLEND_OK");
            strMsgEndNG = GetMessageString("MESSAGE_FIREWALLEND_NG");
            // The registry read just after this message has to come before the service and network
            // steps. It fills m_InstalledServiceStr, the database fields and m_PortiniDir, which
            // those steps use.
            Console.WriteLine((0 == ExcuteResult.fwCurrentProfileResult) ? strMsgEndOK : strMsgEndNG);
            
            // チェック工程更新
            m_ExcutedStepsFlag = ExcutedSteps.FIREWALL;
            
            // レジストリ情報取得
            GetInfoFromRegistry(logfolderPath);
           
            // 
            // DPMSERVICESの状態を取得する
            // 
            // メッセージ(DPM STATUSチェック開始)
            Console.WriteLine(GetMessageString("MESSAGE_DPMSERVICESTART"));
            
            // get DPM Services' status（進捗率 65%）
            ExcuteResult.fwDPMServicesResult = CheckDPMServiceStatus(logfolderPath);
            
            // メッセージ(DPM STATUSチェック完了)
            strMsgEndOK = GetMessageString("MESSAGE_DPMSERVICEEND_OK");
            strMsgEndNG = GetMessageString("MESSAGE_DPMSERVICEEND_NG");
            // CheckDPMServiceStatus returns false only when the installed-service list is empty.
            // Errors querying single services are logged but still count as success.
            Console.WriteLine(ExcuteResult.fwDPMServicesResult ? strMsgEndOK : strMsgEndNG);
            
            // チェック工程更新
            m_ExcutedStepsFlag = ExcutedSteps.DPM_SERVICES;
           
            // 
            // 接続チェックを行う
            // 
            // メッセージ(接続チェック開始)
            Console.WriteLine(GetMessageString("MESSAGE_NETWORK_START"));
          
            // network communication check with selected clients（進捗率 68% - 94%）
            ExcuteResult.fwNetworkStatusResult = CheckNetworkWithMachines(logfolderPath);
            
            // メッセージ(接続チェック完了)
            strMsgEndOK = GetMessageString("MESSAGE_NETWORKEND_OK");
            strMsgEndNG = GetMessageString("MESSAGE_NETWORKEND_NG");
            // CheckNetworkWithMachines returns false only when the managed-client query could not
            // run, either because the database connection was never opened or because the query
            // itself failed.
            Console.WriteLine(ExcuteResult.fwNetworkStatusResult ? strMsgEndOK : strMsgEndNG);
            
            // チェック工程更新
            m_ExcutedStepsFlag = ExcutedSteps.NET_COMMUNICATION;

            // NET_COMMUNICATION is recorded and then immediately replaced by END. From here the
            // cancel handler ignores Ctrl+C, and WriteReport adds the closing line.
            m_ExcutedStepsFlag = ExcutedSteps.END;

            // WriteReport prints its own error and returns false, so the finished message and
            // report path are printed only on success.
            if (WriteReport(rptfolderPath + @"/DPMEnvCheck.txt"))
            {
                // メッセージ(タスク完了)
                Console.WriteLine(GetMessageString("MESSAGEFINISHED"));
                // メッセージ(レポート場所={0})
                Console.WriteLine(GetMessageString("MESSAGEREPORT") + rptfolderPath + @"/DPMEnvCheck.txt");
            }

            // This is the only explicit release of the mutex. Early returns and cancellation end
            // the process while still holding it, and the operating system frees it when the
            // process exits.
            mutex.ReleaseMutex();
        }
        /// <summary>
        /// CheckDPMRules
        /// </summary>
        /// <param name="logfolderPath">logfolderPath</param>
        /// <param name="currentprofile">currentprofile</param>
        private static void CheckDPMRules(string logfolderPath,CurrentProfile currentprofile)
        {
            // Queries the named firewall rule for each of eight service executables in a fixed
            // order. Each output is passed to CheckServiceFirewallRule for the given profile and
            // then appended to FirewallRule.log. CheckServiceFirewallRule adds one dictionary
            // entry per service, so this method must run only once per profile, because a second
            // run would throw on the duplicate keys.
            string strresult = null;
                                
            // pxemtftp.exe
            strresult = ExcuteCommandWithoutExitCode("chcp 65001 & netsh advfirewall firewall show rule name=\"DeploymentManager(pxemtftp.exe)\"");
            // netsh selects rules by display name, so the output can contain several rule blocks
            // under the same name, for example one TCP and one UDP rule. CheckServiceFirewallRule
            // filters them by executable name and profile.
            CheckServiceFirewallRule(strresult, "pxemtftp.exe", currentprofile);

            // write log
            WriteLog(logfolderPath + @"/FirewallRule.log", strresult);

            // ftsvc.exe
            strresult = ExcuteCommandWithoutExitCode("chcp 65001 & netsh advfirewall firewall show rule name=\"DeploymentManager(ftsvc.exe)\"");
            CheckServiceFirewallRule(strresult, "ftsvc.exe", currentprofile);
            
            // write log
            WriteLog(logfolderPath + @"/FirewallRule.log", strresult);

            // schwatch.exe
            strresult = ExcuteCommandWithoutExitCode("chcp 65001 & netsh advfirewall firewall show rule name=\"DeploymentManager(schwatch.exe)\"");
            CheckServiceFirewallRule(strresult, "schwatch.exe", currentprofile);
            
            // write log
            WriteLog(logfolderPath + @"/FirewallRule.log", strresult);

            // pxesvc.exe
            strresult = ExcuteCommandWithoutExitCode("chcp 65001 & netsh advfirewall firewall show rule name=\"DeploymentManager(pxesvc.exe)\"");
            CheckServiceFirewallRule(strresult, "pxesvc.exe", currentprofile);
            
            // write log
            WriteLog(logfolderPath + @"/FirewallRule.log", strresult);

            // rupdssvc.exe
            strresult = ExcuteCommandWithoutExitCode("chcp 65001 & netsh advfirewall firewall show rule name=\"DeploymentManager(rupdssvc.exe)\"");
            CheckServiceFirewallRule(strresult, "rupdssvc.exe", currentprofile);
            
            // write log
            WriteLog(logfolderPath + @"/FirewallRule.log", strresult);

            // depssvc.exe
            strresult = ExcuteCommandWithoutExitCode("chcp 65001 & netsh advfirewall firewall show rule name=\"DeploymentManager(depssvc.exe)\"");
            CheckServiceFirewallRule(strresult, "depssvc.exe", currentprofile);
            
            // write log
            WriteLog(logfolderPath + @"/FirewallRule.log", strresult);

            // bkressvc.exe
            strresult = ExcuteCommandWithoutExitCode("chcp 65001 & netsh advfirewall firewall show rule name=\"DeploymentManager(bkressvc.exe)\"");
            CheckServiceFirewallRule(strresult, "bkressvc.exe", currentprofile);
            
            // write log
            WriteLog(logfolderPath + @"/FirewallRule.log", strresult);

            // apiserv.exe
            strresult = ExcuteCommandWithoutExitCode("chcp 65001 & netsh advfirewall firewall show rule name=\"DeploymentManager(apiserv.exe)\"");
            CheckServiceFirewallRule(strresult, "apiserv.exe", currentprofile);
            
            // write log
            WriteLog(logfolderPath + @"/FirewallRule.log", strresult);
        }
        /// <summary>
        /// 指定サービスの状態を判断する
        /// </summary>
        /// <param name="serviceName">サービス名</param>
        /// <returns></returns>
        public static bool ServiceIsRunning(string serviceName)
        {
            // Scans every installed service instead of opening one by name, so a missing service
            // gives false rather than an exception. Names are compared case-insensitively, so
            // dhcpserver matches DHCPServer. Only the Running status counts; StartPending and
            // Paused both give false.
            bool isRun = false;
            ServiceController[] services = ServiceController.GetServices();

            foreach (ServiceController sc in services)
            {
                if (sc.ServiceName.ToLower().Equals (serviceName.ToLower())) 
                {
                    if ("running" == sc.Status.ToString().ToLower()) 
                    {
                        isRun = true;
                        break;
                    }
                }
            }
            return isRun;
        }
        /// <summary>
        /// レポートファイルを作る
        /// </summary>
        private static bool CreateReport(string filename)
        {
            // FileMode.Create creates the report or truncates an existing one, while every later
            // writer uses Append. A failure prints the error and returns false, which stops Main
            // before any check.
            try
            {
                using (FileStream filestream = new FileStream(filename,FileMode.Create,FileAccess.Write))
                {
                    using (StreamWriter writer = new StreamWriter(filestream))
                    {
                        // The first three lines identify the run: title, start time and host name.
                        // WriteReport appends every section after them.
                        string strtmp = GetMessageString("REPORT_TITLE");
                        writer.WriteLine(strtmp);                                                       //DPM環境チェックレポート
                        
                        strtmp = GetMessageString("REPORT_TIME");                       
                        writer.WriteLine(strtmp + strNowTime4Report);                                   //テスト開始時間:

                        strtmp = GetMessageString("REPORT_MACHINENAME");                                
                        string strHostName = System.Net.Dns.GetHostName();              
                        writer.WriteLine(strtmp + strHostName);                                         //テスト端末名:

                        writer.Close();
                    }
                    filestream.Close();
                }
                return true;
            }
            catch(Exception ex)
            {
                Console.WriteLine(GetMessageString("CONSOLE_ERROR_FOLDER_CREATE"));
                Console.Write(ex.Message);
                return false;
            }
           
        }
        /// <summary>
        ///レポートファイルにDHCPSERVERの競合状況を書く
        /// </summary>
        /// <param name="writer">レポートファイルのストリーム</param>
        private static void WriteDHCPServerResult(StreamWriter writer)
        {          
            // Reports the DHCP probe per interface key in three passes over m_DHCPInfos: a count
            // line per key, a table of key, local address and answering servers, and one overall
            // explanation. A key with a null server list sent a request but got no reply, so it is
            // shown with 0 servers and a dash.
            string strtmp = GetMessageString("REPORT_DHCP_INFO");

            string strtmp1 = GetMessageString("REPORT_DHCP_INFO1");

            foreach (string ipaddress in m_DHCPInfos.Keys)
            {
                 if (m_DHCPInfos[ipaddress].lstDhcpServerList != null)
                {                     
                    // More than one answering server on the same interface uses the first format
                    // string; one server or none uses the second. Both formats take the key and
                    // the count.
                    if (m_DHCPInfos[ipaddress].lstDhcpServerList.Count > 1)
                    {
                       writer.WriteLine(string.Format(strtmp ,ipaddress,m_DHCPInfos[ipaddress].lstDhcpServerList.Count));
                    }
                    else
                    {
                       writer.WriteLine(string.Format(strtmp1, ipaddress,m_DHCPInfos[ipaddress].lstDhcpServerList.Count));
                    }
                 }
                  else
                 {                    
                    writer.WriteLine(string.Format(strtmp1, ipaddress, 0));
                 }
             }

             writer.WriteLine();

            string tabhead1 = GetMessageString("REPORT_DHCP_TITLE1");     //DPMインストール済みNIC
            string tabhead2 = GetMessageString("REPORT_DHCP_TITLE2");     //DPMとして選択したNIC
            string tabhead3 = GetMessageString("REPORT_DHCP_TITLE3");     //他の機器のDHCP IPアドレス
            writer.WriteLine(string.Format("{0}\t/\t{1}\t<->\t{2}",tabhead1 , tabhead2 , tabhead3));

            int i = 0;
            foreach (string ipaddress in m_DHCPInfos.Keys)
            {
                i = 0;
                if ((null != m_DHCPInfos[ipaddress].lstDhcpServerList)
                    && (m_DHCPInfos[ipaddress].lstDhcpServerList.Count != 0))
                {                    
                    // Only the first server row repeats the key and local address. Further servers
                    // get indented continuation rows, so servers S1 and S2 produce one full row
                    // and one continuation row.
                    foreach (string strTmp in m_DHCPInfos[ipaddress].lstDhcpServerList)
                    {
                        if (0 == i)
                        {
                        writer.WriteLine(string.Format("{0}\t \t{1}\t   \t\t{2}", ipaddress , m_DHCPInfos[ipaddress].strIpAddress, strTmp));
                        }
                        else
                        {
                        writer.WriteLine(string.Format("                 \t\u3000\t                     \t   \t{0}", strTmp));
                        }
                        i++;
                    }
                    i = 0;
                }
                else
                {
                    writer.WriteLine(string.Format("{0}\t \t{1}\t   \t \t-",ipaddress , m_DHCPInfos[ipaddress].strIpAddress)); 
                }

            }
            writer.WriteLine();

            strtmp = GetMessageString("REPORT_DHCP_EXPLAIN");
            writer.WriteLine(strtmp);

            // number becomes the largest server count on any interface. With counts 2 and 1 it is
            // 2, so Desc3 is chosen. With only empty or null lists it stays 0, so Desc1 is chosen.
            int number = 0;
            foreach (string ipaddress in m_DHCPInfos.Keys)
            {                
                if (null != m_DHCPInfos[ipaddress].lstDhcpServerList)
                {
                    if (m_DHCPInfos[ipaddress].lstDhcpServerList.Count > number)
                    {
                        number = m_DHCPInfos[ipaddress].lstDhcpServerList.Count;
                    }
                }
 
            }

            if (0 == number)
            {
                writer.WriteLine(GetMessageString("REPORT_DHCP_Desc1"));
            }
            else if (1 == number)
            {
                writer.WriteLine(GetMessageString("REPORT_DHCP_Desc2"));
            }
            else
            {
                writer.WriteLine(GetMessageString("REPORT_DHCP_Desc3"));
            }
        }      
        /// <summary>
        ///レポートファイルにDHCPSERVERの設定を書く
        /// </summary>
        /// <param name="writer">レポートファイルのストリーム</param>
        private static void WriteDHCPSetting(StreamWriter writer)
        {
            // Writes the DHCP scope findings and then an explanation, both based on the same
            // registry values. A value of -1 in either means the product was not detected,
            // DHCPServerLessMode 1 means less mode, and otherwise UseDHCPPort decides. The scope
            // flags from CheckDHCPInfo matter only when UseDHCPPort is 0.
            string strtmp = null;
            if (0 == ExcuteResult.dhcpSettingResult)
            {
                // DHCPSERVER稼動中
                strtmp = GetMessageString("REPORT_DHCPSERVER_RUNNING");
                writer.WriteLine(strtmp);

                // Example: DHCPServerLessMode 0, UseDHCPPort 0, an IP range found and no option
                // 60. This prints NOTLESSMODE, THESAME, IPRANGE_SET and OPTION60_NOTSET here, and
                // SAMEMACHINE_NOOPTION60 in the explanation.
                if ((-1 == DHCPServerLessMode)
                    || (-1 == UseDHCPPort))
                {
                    // 未導入
                    strtmp = GetMessageString("REPORT_DPMSERVER_NOTINSTALLED");
                    writer.WriteLine(strtmp);
                }
                else if (1 == DHCPServerLessMode)
                {
                    // lessmode
                    strtmp = GetMessageString("REPORT_DPMSERVER_LESSMODE");
                    writer.WriteLine(strtmp);
                }
                else
                {
                    // not lessmode
                    strtmp = GetMessageString("REPORT_DPMSERVER_NOTLESSMODE");
                    writer.WriteLine(strtmp);

                    // UseDHCPPort 0 adds the scope detail lines, 1 adds a single line, and any
                    // other value adds nothing more.
                    if (0 == UseDHCPPort)
                    {
                        strtmp = GetMessageString("REPORT_DPMDHCPSERVER_THESAME");
                        writer.WriteLine(strtmp);
                        if (IsSetIprangeInfo)
                        {
                            // IPタンスの設定あり
                            strtmp = GetMessageString("REPORT_DHCPSERVER_IPRANGE_SET");
                            writer.WriteLine(strtmp);

                            if (IsSetOption60Info)
                            {

                                //オプション60設定あり
                                strtmp = GetMessageString("REPORT_DHCPSERVER_OPTION60_SET");
                                writer.WriteLine(strtmp);
                            }
                            else
                            {
                                //オプション60設定なし
                                strtmp = GetMessageString("REPORT_DHCPSERVER_OPTION60_NOTSET");
                                writer.WriteLine(strtmp);
                            }
                        }
                        else
                        {
                            // IPタンスの設定なし
                            strtmp = GetMessageString("REPORT_DHCPSERVER_IPRANGE_NOTSET");
                            writer.WriteLine(strtmp);
                        }
                    }
                    else if (1 == UseDHCPPort)
                    {
                        strtmp = GetMessageString("REPORT_DPMDHCPSERVER_NOTTHESAME");
                        writer.WriteLine(strtmp);
                    }
                }
            }
            else
            {              
                // Reached when netsh ran but returned a non-zero code. The status lines are
                // replaced by the failure text, but the explanation below still follows the
                // registry values.
                strtmp = GetMessageString("REPORT_EXCUTE_DHCPSETTING_FAILED");
                writer.WriteLine(strtmp);
                strtmp = GetMessageString("REPORT_DHCP_EXPLAIN");
                writer.WriteLine(strtmp);
                strtmp = GetMessageString("REPORT_EXCUTE_FAILED_DHCP_SETTING_DETAIL");
                writer.WriteLine(strtmp);
            }
            writer.WriteLine();

            // 説明
            strtmp = GetMessageString("REPORT_DHCP_EXPLAIN");
            writer.WriteLine(strtmp);
            // The explanation repeats the same decision but handles the not-less-mode case only
            // for DHCPServerLessMode 0. A value other than -1, 0 or 1 prints the heading with no
            // explanation line under it.
            if ((-1 == DHCPServerLessMode)
                || (-1 == UseDHCPPort))
            {
                // 未導入
                strtmp = GetMessageString("REPORT_DHCPSETTING_NODPMSERVER");
                writer.WriteLine(strtmp);
            }
            else if (1 == DHCPServerLessMode)
            {
                // lessmode
                strtmp = GetMessageString("REPORT_DHCPSETTING_NOPROBLEM");
                writer.WriteLine(strtmp);
            }
            else if (0 == DHCPServerLessMode)
            {
                // not lessmode
                if (1 == UseDHCPPort)
                {
                    strtmp = GetMessageString("REPORT_DHCPSETTING_NOTSAMEMACHINE");
                    writer.WriteLine(strtmp);
                }
                else if (0 == UseDHCPPort)
                {
                    if (!IsSetIprangeInfo)
                    {
                        // IPタンスの設定なし
                        strtmp = GetMessageString("REPORT_DHCPSETTING_NOIPRANGE");
                        writer.WriteLine(strtmp);
                    }
                    else
                    {
                        if (IsSetOption60Info)
                        {
                            //オプション60設定あり
                            strtmp = GetMessageString("REPORT_DHCPSETTING_NOPROBLEM");
                            writer.WriteLine(strtmp);
                        }
                        else
                        {
                            //オプション60設定なし
                            strtmp = GetMessageString("REPORT_DHCPSETTING_SAMEMACHINE_NOOPTION60");
                            writer.WriteLine(strtmp);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// レポートファイルにFIREWALLの設定を書く
        /// </summary>
        /// <param name="writer">レポートファイルのストリーム</param>
        private static void WriteFireWallResult(StreamWriter writer)
        {
            // 影響
            string strtmp = GetMessageString("REPORT_FIREWALL_START");
            // Writes one section per profile in currentProfileList, each with the profile's type,
            // state and policy, then its rule lines, then an explanation. Both parts branch the
            // same way: off first, then BlockInboundAlways, then the per-service results from
            // m_CurrentProfilesServiceRulesState.
            writer.WriteLine(strtmp);

            foreach (CurrentProfile currentprofile in currentProfileList)
            {
                Dictionary<string, FireWallRuleState> currentServiceRulesState = null;
                if (m_CurrentProfilesServiceRulesState.Keys.Contains(currentprofile.currentProfileType))
                {
                    currentServiceRulesState = m_CurrentProfilesServiceRulesState[currentprofile.currentProfileType];
                }
                else
                {
                    // A profile with no rule dictionary ends the whole firewall section, not just
                    // this profile. Main adds a dictionary for every parsed profile, so this can
                    // only happen if the two collections disagree.
                    return;
                }

                strtmp = GetMessageString("REPORT_FIREWALL_START_SECTION");
                writer.WriteLine(strtmp);

                string currentProfileType = currentprofile.currentProfileType;
                string currentprofileState = currentprofile.currentProfileState;
                Boolean IsCurrentProfileStateOFF = currentprofile.IsCurrentProfileStateOFF;
                Boolean IsfirewallPolicySetBlockAlways = currentprofile.IsfirewallPolicySetBlockAlways;
                string firewallPolicy = currentprofile.firewallPolicySetting;

                strtmp = GetMessageString("REPORT_FIREWALL_PROFILETYPE");//プロフィールタイプ:
                writer.WriteLine(strtmp + currentProfileType);
                strtmp = GetMessageString("REPORT_FIREWALL_PROFILESTATE");//プロフィール状態:
                writer.WriteLine(strtmp + currentprofileState);

                strtmp = GetMessageString("REPORT_FIREWALL_PROFILEPOLICY");//プロフィールポリシー:
                writer.WriteLine(strtmp + firewallPolicy);

                writer.WriteLine(); // 改行  

                strtmp = GetMessageString("REPORT_FIREWALL_SECTION");
                writer.WriteLine(strtmp);

                if (IsCurrentProfileStateOFF)
                {
                    //状態を確認するだけで、制限の方法まで踏み込んでない。問題にならない可能性が高い。
                    strtmp = GetMessageString("REPORT_FIREWALL_STATEOFF");
                    writer.WriteLine(strtmp);
                }
                else if (IsfirewallPolicySetBlockAlways & !IsCurrentProfileStateOFF)
                {
                    // BlockInboundAlways matters only while the profile is on, because a profile
                    // that is off takes the branch above first.
                    strtmp = GetMessageString("REPORT_FIREWALL_BLOCKALWAYS");
                    writer.WriteLine(strtmp);
                }
                else
                {
                    string strTCP = GetMessageString("FW_Protocol_TCP");
                    string strUDP = GetMessageString("FW_Protocol_UDP");
                    // Services appear in the order CheckDPMRules added them to the dictionary.
                    foreach (string servicename in currentServiceRulesState.Keys)
                    {
                        FireWallRuleState firewallRuleState = currentServiceRulesState[servicename];

                        if (null != firewallRuleState)
                        {
                            // IsSetRule means exactly two matching TCP or UDP rules were found.
                            // Only then are the per-protocol OK or NG lines printed, each naming
                            // the service, profile and protocol.
                            if (firewallRuleState.IsSetRule)
                            {
                                strtmp = GetMessageString("REPORT_FIREWALL_RULE_FOUNT");

                                writer.WriteLine(string.Format(strtmp, servicename));

                                if (firewallRuleState.IsTcpRuleOK)
                                {
                                    strtmp = GetMessageString("REPORT_FIREWALL_RULE_OK");

                                    writer.WriteLine(string.Format(strtmp, servicename, currentProfileType, strTCP));
                                }
                                else
                                {
                                    strtmp = GetMessageString("REPORT_FIREWALL_RULE_NG");

                                    writer.WriteLine(string.Format(strtmp, servicename, currentProfileType, strTCP));
                                }

                                if (firewallRuleState.IsUdpRuleOK)
                                {
                                    strtmp = GetMessageString("REPORT_FIREWALL_RULE_OK");

                                    writer.WriteLine(string.Format(strtmp, servicename, currentProfileType, strUDP));
                                }
                                else
                                {
                                    strtmp = GetMessageString("REPORT_FIREWALL_RULE_NG");

                                    writer.WriteLine(string.Format(strtmp, servicename, currentProfileType, strUDP));
                                }
                            }
                            else
                            {
                                //ここにDPM Service Ruleが見つかっていない。
                                strtmp = GetMessageString("REPORT_FIREWALL_RULE_NOTFOUND");

                                writer.WriteLine(string.Format(strtmp, servicename));
                            }
                        }
                    }
                }

                writer.WriteLine();

                // 説明
                strtmp = GetMessageString("REPORT_DHCP_EXPLAIN");
                writer.WriteLine(strtmp);

                //現在检查的profile有状态为OFF时
                if (IsCurrentProfileStateOFF)
                {
                    strtmp = GetMessageString("REPORT_FIREWALL_NOPROBLEM");
                    writer.WriteLine(strtmp);
                }
                else if (IsfirewallPolicySetBlockAlways & !IsCurrentProfileStateOFF)
                {
                    strtmp = GetMessageString("REPORT_FIREWALL_BLOCKALWAYSDETAIL");
                    writer.WriteLine(strtmp);
                }
                else
                {
                    //全部のルールが存在するか
                    Boolean IsAllRuleExist = true;

                    //全部のコントロールルールが完全なら
                    Boolean IsAllRuleCompleteness = true;

                    // IsAllRuleExist requires a rule for every service. IsAllRuleCompleteness
                    // requires TCP and UDP to be enabled on the services that have one. Example:
                    // one service with no rule and another with UDP disabled prints both
                    // DIFFERENTRULES and RULE_DISABLE, while all present and enabled prints
                    // NOPROBLEM. An empty dictionary leaves both flags true.
                    foreach (string servicename in currentServiceRulesState.Keys)
                    {
                        FireWallRuleState firewallRuleState = currentServiceRulesState[servicename];

                        if (null != firewallRuleState)
                        {
                            IsAllRuleExist = IsAllRuleExist && firewallRuleState.IsSetRule;

                            //IsSetRule都をtrueする場合のみここに処理する
                            if (firewallRuleState.IsSetRule)
                            {
                                IsAllRuleCompleteness = IsAllRuleCompleteness && firewallRuleState.IsTcpRuleOK;
                                IsAllRuleCompleteness = IsAllRuleCompleteness && firewallRuleState.IsUdpRuleOK;
                            }
                        }
                    }

                    if (IsAllRuleExist)
                    {
                        if (IsAllRuleCompleteness)
                        {
                            strtmp = GetMessageString("REPORT_FIREWALL_NOPROBLEM");
                            writer.WriteLine(strtmp);
                        }
                    }
                    else
                    {
                        strtmp = GetMessageString("REPORT_FIREWALL_DIFFERENTRULES");
                        writer.WriteLine(strtmp);
                    }

                    // Checked separately from IsAllRuleExist, so disabled rules are reported even
                    // when another service has no rule at all.
                    if (!IsAllRuleCompleteness)
                    {
                        strtmp = GetMessageString("REPORT_FIREWALL_RULE_DISABLE");
                        writer.WriteLine(strtmp);
                    }
                }
                writer.WriteLine();  // 改行
            }
        }
        /// <summary>
        /// レポートファイルにフォーマット
        /// </summary>
        /// <param name="writer">レポートファイルのストリーム</param>
        private static void WriteReport(string filename, string message)
        {
            // Appends a blank line and the message to the report. Any I/O error is swallowed, so
            // the cancel path can always go on to exit.
            FileStream filestream = null;
            StreamWriter writer = null;
            try
            {
                using (filestream = new FileStream(filename, FileMode.Append, FileAccess.Write))
                {
                    using (writer = new StreamWriter(filestream))
                    {
                        writer.WriteLine();
                        writer.WriteLine(message);
                    }
                }
            }
            catch (Exception)
            {
                if (writer != null)
                {
                    writer.Close();
                }
                if (filestream != null)
                {
                    filestream.Close();
                }
                return;
            }
            writer.Close();
            filestream.Close();
            return;
        }
        /// <summary>
        /// レポートファイルにフォーマット
        /// </summary>
        /// <param name="writer">レポートファイルのストリーム</param>
        private static bool WriteReport(string filename)
        {
            // Appends every section whose step has been reached. The >= tests require the
            // ExcutedSteps values to increase in run order. The writer is kept in m_writer so the
            // cancel handler can close it. Returns false, after printing the error unless a cancel
            // is in progress, when the file cannot be opened or written.
            FileStream filestream = null;
            try
            {
                using (filestream = new FileStream(filename, FileMode.Append, FileAccess.Write))
                {
                    using (m_writer = new StreamWriter(filestream))
                    {
                        string strtmp = null;

                        // dhcp
                        if (m_ExcutedStepsFlag >= ExcutedSteps.DHCP_DUPLICATION)
                        {
                            m_writer.WriteLine();

                            strtmp = GetMessageString("REPORT_DHCP_START");
                            m_writer.WriteLine(strtmp);            // ネットワークに存在するDHCPサーバー情報

                            // Zero means the probe tool exited normally. Otherwise the section
                            // says the check could not run, instead of showing an empty table.
                            if (0 == ExcuteResult.dhcpDuplicationResult)
                            {
                                //
                                // 結果を組み立てる
                                //
                                // DHCPサーバの競合状況結果を出力
                                WriteDHCPServerResult(m_writer);
                            }
                            else
                            {
                                strtmp = GetMessageString("REPORT_EXCUTE_DHCPDUPLICATION_FAILED");
                                m_writer.WriteLine(strtmp);
                                m_writer.WriteLine();

                                strtmp = GetMessageString("REPORT_DHCP_EXPLAIN");
                                m_writer.WriteLine(strtmp);
                                strtmp = GetMessageString("REPORT_EXCUTE_FAILED_DETAIL");
                                m_writer.WriteLine(strtmp);
                            }
                        }

                        // DPMServer
                        if (m_ExcutedStepsFlag >= ExcutedSteps.DHCP_SETTING)
                        {
                            m_writer.WriteLine();

                            strtmp = GetMessageString("REPORT_DHCPSCOPE_START");
                            m_writer.WriteLine(strtmp);               // DHCPサーバ情報(Scope)

                            // This gate uses IsDHCPRunning, while WriteDHCPSetting checks the
                            // netsh exit code inside it. So a running service whose dump failed
                            // still gets the failure text.
                            if (IsDHCPRunning)
                            {
                                //
                                // 結果を組み立てる
                                //
                                // DHCPSERVERの設定結果を出力
                                WriteDHCPSetting(m_writer);
                            }
                            else
                            {
                                strtmp = GetMessageString("REPORT_DHCPSERVER_NOTRUNNING");
                                m_writer.WriteLine(strtmp);
                                m_writer.WriteLine();

                                strtmp = GetMessageString("REPORT_DHCP_EXPLAIN");
                                m_writer.WriteLine(strtmp);
                                strtmp = GetMessageString("REPORT_DHCPSETTING_DHCPSERVER_NOTRUNNING");
                                m_writer.WriteLine(strtmp);
                            }
                        }

                        // Firewall
                        if (m_ExcutedStepsFlag >= ExcutedSteps.FIREWALL)
                        {
                            m_writer.WriteLine();

                            // A non-zero exit from the currentprofile command means no profiles
                            // were parsed. The failure text reuses the DHCP setting failure key,
                            // followed by the firewall detail.
                            if (0 == ExcuteResult.fwCurrentProfileResult)
                            {
                                //
                                // 結果を組み立てる
                                //
                                // ファイヤウォール設定の結果を出力
                                WriteFireWallResult(m_writer);
                            }
                            else
                            {
                                strtmp = GetMessageString("REPORT_EXCUTE_DHCPSETTING_FAILED");
                                m_writer.WriteLine(strtmp);
                                strtmp = GetMessageString("REPORT_DHCP_EXPLAIN");
                                m_writer.WriteLine(strtmp);
                                strtmp = GetMessageString("REPORT_EXCUTE_FAILED_FIREWALL_DETAIL");
                                m_writer.WriteLine(strtmp);            // チェックスクリプトが正常に実行できなかった
                                m_writer.WriteLine();
                            }
                        }

                        // DPM SERVICE
                        if (m_ExcutedStepsFlag >= ExcutedSteps.DPM_SERVICES)
                        {
                            strtmp = GetMessageString("REPORT_DPMSERVICES_START");
                            m_writer.WriteLine(strtmp);                                        // Deployment Manager services状態
                            // An empty status map means either that there was no installed-service
                            // list or that every service query failed. Both cases print the same
                            // failure text.
                            if (0 == m_DPMServicesStartStatus.Count)
                            {
                                strtmp = GetMessageString("REPORT_EXCUTE_DPMSERVICESTATE_GET_FAILED");
                                m_writer.WriteLine(strtmp);                                    // Deployment Manager services状態の取得ができなかった
                                m_writer.WriteLine();

                                strtmp = GetMessageString("REPORT_EXPLAIN");
                                m_writer.WriteLine(strtmp);
                                strtmp = GetMessageString("REPORT_EXPLAIN_DPMSERVICES_GET_FAILED");
                                m_writer.WriteLine(strtmp);
                            }
                            else
                            {
                                //
                                // 結果を組み立てる
                                //
                                // DPM STATUSチェック結果を出力
                                WriteDPMServicesResult(m_writer);
                            }
                        }

                        // db access
                        if (m_ExcutedStepsFlag >= ExcutedSteps.DB_ACCESS)
                        {
                            // Appears once the flag has reached DB_ACCESS. ConnectToDB records
                            // that step only after a real connect attempt, whether it succeeded or
                            // not.
                            m_writer.WriteLine();

                            strtmp = GetMessageString("REPORT_DB_ACCESS_START");
                            m_writer.WriteLine(strtmp);                               // データベースアクセスチェック 
                            
                            if (ConnectionResult.OK == m_ConnectDBFlag)
                            {
                                strtmp = GetMessageString("REPORT_DB_ACCESS_OK");
                                m_writer.WriteLine(strtmp);                                  // データベースアクセスOK
                                m_writer.WriteLine();

                                strtmp = GetMessageString("REPORT_EXPLAIN");
                                m_writer.WriteLine(strtmp);
                                strtmp = GetMessageString("REPORT_DB_ACCESS_NOPROBLEM");
                                m_writer.WriteLine(strtmp);
                            }
                            else
                            {
                                strtmp = GetMessageString("REPORT_DB_ACCESS_NG");
                                m_writer.WriteLine(strtmp);                                  // データベースアクセスNG
                                m_writer.WriteLine();

                                strtmp = GetMessageString("REPORT_EXPLAIN");
                                m_writer.WriteLine(strtmp);
                                strtmp = GetMessageString("REPORT_EXPLAN_DB_ACCESS_NG");
                                m_writer.WriteLine(strtmp);
                            }

                            // The connection is closed here because the client query used it
                            // earlier. Checking State skips the call when the connection never
                            // opened.
                            if (System.Data.ConnectionState.Closed != m_odbcCon.State)
                            {
                                m_odbcCon.Close();
                            }
                        }

                        // network communication check
                        if (m_ExcutedStepsFlag >= ExcutedSteps.NET_COMMUNICATION)
                        {
                            m_writer.WriteLine();

                            strtmp = GetMessageString("REPORT_NETWORK_START");
                            m_writer.WriteLine(strtmp);                                // ネットワーク接続チェック

                            // The branches mirror CheckNetworkWithMachines. NO means no check. YES
                            // with all four target lists empty means nothing was configured. A
                            // failed or incomplete database step means the results are missing.
                            // Otherwise the per-client results are printed. ALL can only reach the
                            // last two branches.
                            if (m_CheckSetting.Equals(DPMDefaultNetworkSettingInfo.NO))
                            {
                                //なし
                                m_writer.WriteLine();
                                strtmp = GetMessageString("REPORT_EXPLAIN");
                                m_writer.WriteLine(strtmp);
                                strtmp = GetMessageString("REPORT_NETSTATE_NOCHECK");
                                m_writer.WriteLine(strtmp);
                            }
                            else if ((m_CheckSetting.Equals(DPMDefaultNetworkSettingInfo.YES))
                                    && (0 == m_TargetGroupNameList.Count)
                                    && (0 == m_TargetIPList.Count)
                                    && (0 == m_TargetMACList.Count)
                                    && (0 == m_TargetNameList.Count))
                            {
                                m_writer.WriteLine();
                                strtmp = GetMessageString("REPORT_EXPLAIN");
                                m_writer.WriteLine(strtmp);
                                strtmp = GetMessageString("REPORT_EXPLAN_NETSTATE_NO_SETTING");
                                m_writer.WriteLine(strtmp);
                            }
                            else if (ConnectionResult.OK != m_ConnectDBFlag)
                            {
                                strtmp = GetMessageString("REPORT_NETSTATE_GET_FAILED");
                                m_writer.WriteLine(strtmp);
                                m_writer.WriteLine();

                                strtmp = GetMessageString("REPORT_EXPLAIN");
                                m_writer.WriteLine(strtmp);
                                strtmp = GetMessageString("REPORT_EXCUTE_FAILED_DETAIL");
                                m_writer.WriteLine(strtmp);
                            }
                            else
                            {
                                //
                                // 結果を組み立てる
                                //
                                // 管理対象クライアントとのネットワーク接続チェック結果を出力
                                WriteClientNetworkResult(m_writer);
                            }

                            m_writer.WriteLine();
                            // Unmanaged target IPs are printed whichever branch ran above, as long
                            // as any were pinged.
                            if (0 != m_PingClientList.Count)
                            {
                                //
                                // 結果を組み立てる
                                //
                                // 管理対象外クライアント値のpingチェック結果を出力
                                WritePingResult(m_writer);
                            }
                        }

                        // The closing line appears only on a full run, so a cancelled report ends
                        // with the cancel message instead.
                        if (m_ExcutedStepsFlag >= ExcutedSteps.END)
                        {
                            strtmp = GetMessageString("REPORT_END");
                            m_writer.WriteLine(strtmp);
                        }

                        m_writer.Close();
                    }
                    filestream.Close();
                }
            }
            catch (Exception ex)
            {
                if (!m_CancelFlag)
                {
                    Console.WriteLine(GetMessageString("REPORT_WRITE_FAILED"));
                    Console.WriteLine(ex.Message);
                }
                if (null != m_writer)
                {
                    m_writer.Close();
                }
                if (null != filestream)
                {
                    filestream.Close();
                }
                
                return false;
            }

            return true;
        }
        /// <summary>
        /// レポートファイルにDeployment Manager servicesの状態
        /// </summary>
        /// <param name="writer">レポートファイルのストリーム</param>
        private static void WriteDPMServicesResult(StreamWriter writer)
        {
            // Lists each service display name padded to 44 characters, followed by ": " and the
            // state. A name "Svc" gets 41 spaces, so the states line up for names up to 44
            // characters. The summary then says all services run, or lists every stopped one.
            // CheckDPMServiceStatus stored every state other than Running as false.
            string strTmp = null;
            string strStarted = null;
            string strStopped = null;
            strStarted = GetMessageString("REPORT_STARTED_STATUS");
            strStopped = GetMessageString("REPORT_STOPPED_STATUS");
            foreach (KeyValuePair<string, bool> kvp in m_DPMServicesStartStatus)
            {
                strTmp = kvp.Key;
                strTmp = strTmp.PadRight(44);
                if (kvp.Value)
                {
                    strTmp += (": " + strStarted);//稼動中: 
                }
                else
                {
                    strTmp += (": " + strStopped);//停止中: 
                }
                writer.WriteLine(strTmp);
            }

            writer.WriteLine();

            //判断サービス
            if (!m_DPMServicesStartStatus.ContainsValue(false))
            {
                strTmp = GetMessageString("REPORT_ALLSERVICES_STARTED");
                writer.WriteLine(strTmp);
                writer.WriteLine();
                strTmp = GetMessageString("REPORT_EXPLAIN");
                writer.WriteLine(strTmp);
                strTmp = GetMessageString("REPORT_SERVICES_STARTED_NOPROBLEM");
                writer.WriteLine(strTmp);
            }

            else//既存Deployment Manager services非稼動
            {
                strTmp = GetMessageString("REPORT_EXPLAIN");
                writer.WriteLine(strTmp);
                strTmp = GetMessageString("REPORT_EXPLAIN_SERVICES_STOPPED");
                writer.WriteLine(strTmp);
                // Only services whose flag is false are named, one per line, after the
                // explanation.
                foreach (KeyValuePair<string, bool> kvp in m_DPMServicesStartStatus)
                {
                    if (!kvp.Value)  //停止中のサービスのみ出力
                        writer.WriteLine(kvp.Key);
                }

            }
        }
        /// <summary>
        /// レポートファイルに管理対象クライアントとのネットワーク接続チェック結果を書く
        /// </summary>
        /// <param name="writer">レポートファイルのストリーム</param>
        private static void WriteClientNetworkResult(StreamWriter writer)
        {
            // Writes one block per client in m_clientList: names, group, MACs, IPs, ping, and
            // network status. Clients whose ping failed on every IP and clients whose connect and
            // send failed go into two separate lists, which the explanation prints.
            string strTmp = null;
            string strIPList = "";
            string strRetryConnectCnt = "";
            string strRetrySendCnt = "";
            int iTmp = 0;
            List<string> sndFailedClientList = new List<string>();
            List<string> pingFailedClientList = new List<string>();
            string strOK = GetMessageString("REPORT_NETSTATE_OK");
            string strNG = GetMessageString("REPORT_NETSTATE_NG");

            for (int i = 0; i < m_clientList.Count; i++)
            {
                // マシン名
                strTmp = GetMessageString("REPORT_MACHINE_NAME");
                // PadRight(20) lines up the " : " column for labels up to 20 characters long.
                strTmp = strTmp.PadRight(20);
                strTmp = strTmp + " : " + m_clientList[i].ComputerName;
                writer.WriteLine(strTmp);

                // 表示名
                strTmp = GetMessageString("REPORT_DISPLAY_NAME");
                strTmp = strTmp.PadRight(20);
                strTmp = strTmp + " : " + m_clientList[i].DisplayName;

                writer.WriteLine(strTmp);

                // グループ名称
                strTmp = GetMessageString("REPORT_GROUP_NAME");
                strTmp = strTmp.PadRight(20);
                strTmp = strTmp + " : " + m_clientList[i].GroupName;

                writer.WriteLine(strTmp);

                // MAC
                strTmp = GetMessageString("REPORT_MAC");
                strTmp = strTmp.PadRight(20);
                strTmp = strTmp + " : " + m_clientList[i].MACList;

                writer.WriteLine(strTmp);

                // IP
                strTmp = GetMessageString("REPORT_IP");
                strTmp = strTmp.PadRight(20);
                for (int iIPCount = 0; iIPCount < m_clientList[i].IPInfo.Count; iIPCount++)
                {
                    if (iIPCount > 0)
                    {
                        strIPList = strIPList + ",";
                    }
                    strIPList = strIPList + m_clientList[i].IPInfo[iIPCount].IPAddress;
                    if (NetworkState.OK == m_clientList[i].IPInfo[iIPCount].NetworkStatus)
                    {
                        strIPList = strIPList + "*";
                        // Retry notes come only from IPs that succeeded. ConnectToClient stops at
                        // the first such IP, so at most one IP per client sets them.
                        if (0 != m_clientList[i].IPInfo[iIPCount].ConnectRetryCnt)
                        {
                            strRetryConnectCnt = GetMessageString("REPORT_CONNECT_RETRY") + m_clientList[i].IPInfo[iIPCount].ConnectRetryCnt.ToString() + GetMessageString("REPORT_TIMES");//xx回
                        }
                        if (0 != m_clientList[i].IPInfo[iIPCount].SendRetryCnt)
                        {
                            strRetrySendCnt = GetMessageString("REPORT_SEND_RETRY") + m_clientList[i].IPInfo[iIPCount].SendRetryCnt.ToString() + GetMessageString("REPORT_TIMES");
                        }
                    }
                }

                if (!string.IsNullOrEmpty(strIPList))//strIPList is not null or empty
                {
                    strTmp = strTmp + " : " + strIPList;
                    // strIPList is cleared only after a non-empty list. When the list is empty it
                    // is already empty, so nothing carries over to the next client.
                    strIPList = "";
                }
                else//strIPList is null or empty
                {
                    strTmp += (" : ");
                }

                writer.WriteLine(strTmp);

                // Ping
                strTmp = GetMessageString("REPORT_PING");
                strTmp = strTmp.PadRight(20);
                // Reports the reply time of the first IP whose ping succeeded. ConnectToClient
                // stops pinging once an IP answers, so later IPs are never pinged. iTmp equal to
                // the count means no IP answered.
                for (iTmp = 0; iTmp < m_clientList[i].IPInfo.Count; iTmp++)
                {
                    if (NetworkState.OK == m_clientList[i].IPInfo[iTmp].PingStatus)
                    {
                        break;
                    }
                }
                if (iTmp == m_clientList[i].IPInfo.Count)
                {
                    strTmp += (" : " + strNG);
                    pingFailedClientList.Add(m_clientList[i].ComputerName);
                }
                else
                {
                    strTmp = strTmp + " : " + strOK
                        + " (" + GetMessageString("REPORT_NETSTATE_RESPONSE") + m_clientList[i].IPInfo[iTmp].ReplyTime.ToString()  +GetMessageString("REPORT_MILLISECOND")+ ")";//応答時間xxx_ミリ秒
                }
                writer.WriteLine(strTmp);

                // ネットワーク状態
                strTmp = GetMessageString("REPORT_NETSTATE");
                strTmp = strTmp.PadRight(20);
                // Combines the two retry notes. When both are set the result is "(connect
                // note/send note)". Both notes are reset after every client.
                if (NetworkState.OK == m_clientList[i].NetworkStatus)
                {
                    strTmp += (" : " + strOK);
                    if ((!string.IsNullOrEmpty(strRetryConnectCnt)) && (!string.IsNullOrEmpty(strRetrySendCnt)))
                    {
                        strTmp += (" (" + strRetryConnectCnt + "/" + strRetrySendCnt + ")");
                    }
                    else if (!string.IsNullOrEmpty(strRetryConnectCnt))
                    {
                        strTmp += (" (" + strRetryConnectCnt + ")");
                    }
                    else if (!string.IsNullOrEmpty(strRetrySendCnt))
                    {
                        strTmp += (" (" + strRetrySendCnt + ")");
                    }
                }
                else
                {
                    // A client counts as a communication failure when no IP both connected and
                    // sent.
                    strTmp += (" : " + strNG);
                    sndFailedClientList.Add(m_clientList[i].ComputerName);
                }
                strRetryConnectCnt = string.Empty;
                strRetrySendCnt = string.Empty;
                writer.WriteLine(strTmp);
                writer.WriteLine();
            }

            // With no clients, an extra blank line takes the place of the missing blocks before
            // the explanation.
            if (0 == m_clientList.Count)
            {
                writer.WriteLine();
            }

            // 説明
            strTmp = GetMessageString("REPORT_EXPLAIN");
            writer.WriteLine(strTmp);
            if (0 == m_clientList.Count)
            {
                strTmp = GetMessageString("MESSAGE_NETWORK_NOMACHINE");
                writer.WriteLine(strTmp);                    // チェック対象機器が存在しません。
            }
            else if ((0 == sndFailedClientList.Count) && (0 == pingFailedClientList.Count))
            {
                strTmp = GetMessageString("REPORT_EXPLAN_NETSTATE_OK");
                writer.WriteLine(strTmp);  // 問題ありません。
            }
            else
            {
                // Ping failures and communication failures are kept in separate lists, so one
                // client can appear in both.
                strTmp = GetMessageString("REPORT_EXPLAN_NETSTATE_NG");
                writer.WriteLine(strTmp);                // 問題があります。下記を対応してください。

                if (0 != pingFailedClientList.Count)
                {
                    strTmp = GetMessageString("REPORT_EXPLAN_PING_FAILED");
                    writer.WriteLine(strTmp);         // ・TCP通信はできますがICMP通信ができない
                    foreach (string machineName in pingFailedClientList)
                    {
                        writer.WriteLine(machineName);
                    }
                }

                if (0 != sndFailedClientList.Count)
                {
                    strTmp = GetMessageString("REPORT_EXPLAN_COMMUNICATION_FAILED");   // ・TCP/ICMP通信できない
                    writer.WriteLine(strTmp);
                    foreach (string machineName in sndFailedClientList)
                    {
                        writer.WriteLine(machineName);
                    }
                }
            }
        }
        /// <summary>
        /// レポートファイルに管理対象外クライアント値のpingチェック結果を書く
        /// </summary>
        /// <param name="writer">レポートファイルのストリーム</param>
        private static void WritePingResult(StreamWriter writer)
        {
            // Unmanaged IPs have no database entry, so each block shows a fixed unmanaged name,
            // the address, and the ping result with its reply time in milliseconds.
            string strOK = GetMessageString("REPORT_NETSTATE_OK");
            string strNG = GetMessageString("REPORT_NETSTATE_NG");
            string strTmp = GetMessageString("REPORT_PING_CHECK_START");// Check Other client's IP ping
            writer.WriteLine(strTmp);
            foreach (IPInfo clientIpInfo in m_PingClientList)
            {
                strTmp = GetMessageString("REPORT_MACHINE_NAME");
                strTmp = strTmp.PadRight(20) + " : " + GetMessageString("REPORT_UNMANAGED_NAME");
                writer.WriteLine(strTmp);

                strTmp = GetMessageString("REPORT_IP");
                strTmp = strTmp.PadRight(20) + " : " + clientIpInfo.IPAddress;
                writer.WriteLine(strTmp);

                strTmp = GetMessageString("REPORT_PING");
                strTmp = strTmp.PadRight(20) + " : ";
                if (NetworkState.OK == clientIpInfo.PingStatus)
                {
                    strTmp = strTmp + strOK
                        + "(" + GetMessageString("REPORT_NETSTATE_RESPONSE") + clientIpInfo.ReplyTime.ToString() + GetMessageString("REPORT_MILLISECOND") + ")";//応答時間xxx_ミリ秒
                }
                else
                {
                    strTmp += strNG;
                }
                writer.WriteLine(strTmp);
                writer.WriteLine();
            }
        }
        /// <summary>
        /// ログファイルを書く
        /// </summary>
        /// <returns></returns>
        private static void WriteLog(string filename, string text)
        {
            // Creates the log on the first write and appends after that. The text is written
            // exactly as given, so callers supply their own line endings. Any I/O error is
            // ignored, and the check continues without that log entry.
            try
            {
                if (!File.Exists(filename))
                {
                    using (FileStream filestream = new FileStream(filename, FileMode.Create, FileAccess.Write))
                    {
                        using (StreamWriter writer = new StreamWriter(filestream))
                        {
                            writer.Write(text);
                            writer.Close();
                        }
                        filestream.Close();
                    }
                }
                else
                {
                    using (FileStream filestream = new FileStream(filename, FileMode.Append, FileAccess.Write))
                    {
                        using (StreamWriter writer = new StreamWriter(filestream))
                        {
                            writer.Write(text);
                            writer.Close();
                        }
                        filestream.Close();
                    }
                }
            }
            catch (Exception)
            {
                return;
            }
        }

        /// <summary>
        /// テキストが全て半角文字であるか
        /// </summary>
        /// <param name="text">テキスト</param>
        /// <returns></returns>
        private static bool IsAllAscii(string text)
        {
            // Used to guess the language of netsh output: true selects the en-US resource labels,
            // false selects the current UI culture. Example: "State ON" is all ASCII, while any
            // character above 127, such as kana, returns false. A null or empty string counts as
            // ASCII.
            if (string.IsNullOrEmpty(text))
            {
                return true;
            }
            string str = text;

            // 狭いASCII文字で確かめる
            for (int i = 0; i < str.Length; i++)
            {
                if (str[i] > 127)
                {
                    return false;// 全角文字が含まれている
                }
            }

            return true;
        }
        /// <summary>
        /// 各サービスのルールをチェック
        /// </summary>
        /// <param name="result">チェック結果</param>
        /// <param name="serviceName">サービス名称</param>
        private static void CheckServiceFirewallRule(String result, String serviceName, CurrentProfile currentprofile)
        {
            // Parses one netsh show rule output for a service under one profile and records three
            // flags in that profile's dictionary: whether exactly two matching TCP or UDP rules
            // exist, and whether each protocol has an enabled rule.
            List<DPMServiceRule> listDPMServiceRule = new List<DPMServiceRule>();
            
            FireWallRuleState currentfirewallRuleState = new FireWallRuleState(false, false, false);
            Dictionary<string, FireWallRuleState> dicCurrentServiceRuleState = m_CurrentProfilesServiceRulesState[currentprofile.currentProfileType];

            // The entry is added as all false before parsing. Any exception below is swallowed by
            // the empty catch and leaves the service reported as having no rule. Add throws if the
            // service is already present, and that throw is outside the try.
            dicCurrentServiceRuleState.Add(serviceName, currentfirewallRuleState);
           
            string strCurrentProfile = currentprofile.currentProfileType;
            
            try
            {
                // Splits on "\n" only. A "\r" left at a line end is removed by the Trim on
                // extracted values, and the label tests use Contains, so the "\r" does not affect
                // them.
                string[] temp = result.Split('\n');
                Boolean IsProcessCompose = false;
                DPMServiceRule dpmServiceRule = null;
                
                //内容を以下
                string strFW_Rules_Name = "";
                string strFW_Effective = "";
                string strFW_Direction = "";
                string strFW_Profile = "";
                string strFW_Protocol = "";
                string strFW_LocalPort = "";
                string strFW_RemotePort = "";
                string strFW_Operation = "";
               

                Boolean IsAllAscii = false;
                IsAllAscii = Program.IsAllAscii(result);

                // The labels must match the language netsh printed in, and all-ASCII output is
                // treated as English. A non-English system whose output happens to be pure ASCII
                // also uses the English labels.
                if (IsAllAscii)//本地言語英語
                {
                    strFW_Rules_Name = GetMessageString("FW_Rules_Name", "en-US");
                    strFW_Effective = GetMessageString("FW_Effective", "en-US");
                    strFW_Direction = GetMessageString("FW_Direction", "en-US");
                    strFW_Profile = GetMessageString("FW_Profile", "en-US");
                    strFW_Protocol = GetMessageString("FW_Protocol", "en-US");
                    strFW_LocalPort = GetMessageString("FW_LocalPort", "en-US");
                    strFW_RemotePort = GetMessageString("FW_RemotePort", "en-US");
                    strFW_Operation = GetMessageString("FW_Operation", "en-US");
                }
                else//本地言語その他
                {
                    strFW_Rules_Name = GetMessageString("FW_Rules_Name");
                    strFW_Effective = GetMessageString("FW_Effective");
                    strFW_Direction = GetMessageString("FW_Direction");
                    strFW_Profile = GetMessageString("FW_Profile");
                    strFW_Protocol = GetMessageString("FW_Protocol");
                    strFW_LocalPort = GetMessageString("FW_LocalPort");
                    strFW_RemotePort = GetMessageString("FW_RemotePort");
                    strFW_Operation = GetMessageString("FW_Operation");
                }
             
                // A block starts at a line containing both the rule-name label and the service
                // name, and ends at the operation line, which adds the collected rule to the list.
                // Field labels are tested in a fixed order, so a line containing two labels fills
                // only the first one tested. Lines outside a block are ignored because
                // dpmServiceRule is null there.
                foreach (string str in temp)
                {
                    if (str.Contains(strFW_Rules_Name) && str.Contains(serviceName) && !IsProcessCompose)
                    {
                        //親の単位発見
                        IsProcessCompose = true;
                        dpmServiceRule = new DPMServiceRule();
                    }
                    else if (str.Contains(strFW_Effective))
                    {
                        if (null != dpmServiceRule)
                        {
                            // The field value is the text after the label, trimmed. For label L,
                            // the line "L   Yes" gives "Yes".
                            dpmServiceRule.Effective = str.Substring(str.IndexOf(strFW_Effective) + strFW_Effective.Length).Trim();
                        }
                    }
                    else if (str.Contains(strFW_Direction))
                    {
                        if (null != dpmServiceRule)
                        {
                            dpmServiceRule.Direction = str.Substring(str.IndexOf(strFW_Direction) + strFW_Direction.Length).Trim();
                        }
                    }
                    else if (str.Contains(strFW_Profile))
                    {
                        if (null != dpmServiceRule)
                        {
                            dpmServiceRule.Profile = str.Substring(str.IndexOf(strFW_Profile) + strFW_Profile.Length).Trim();
                        }
                    }
                    else if (str.Contains(strFW_Protocol))
                    {
                        if (null != dpmServiceRule)
                        {
                            dpmServiceRule.Protocol = str.Substring(str.IndexOf(strFW_Protocol) + strFW_Protocol.Length).Trim();
                        }
                    }
                    else if (str.Contains(strFW_LocalPort))
                    {
                        if (null != dpmServiceRule)
                        {
                            dpmServiceRule.LocalPort = str.Substring(str.IndexOf(strFW_LocalPort) + strFW_LocalPort.Length).Trim();
                        }
                    }
                    else if (str.Contains(strFW_RemotePort))
                    {
                        if (null != dpmServiceRule)
                        {
                            dpmServiceRule.RemotePort = str.Substring(str.IndexOf(strFW_RemotePort) + strFW_RemotePort.Length).Trim();
                        }
                    }
                    else if (str.Contains(strFW_Operation) && (IsProcessCompose))
                    {
                        //子の単位発見
                        if (null != dpmServiceRule)
                        {
                            dpmServiceRule.Operation = str.Substring(str.IndexOf(strFW_Operation) + strFW_Operation.Length).Trim();
                        }
                        // Closing a block resets the flag so the next rule-name line can open a
                        // new one. The operation label ends a block only while one is open.
                        IsProcessCompose = false;
                        listDPMServiceRule.Add(dpmServiceRule);
                        dpmServiceRule = null;
                    }
                }

                //机器没有开启简体中文时，用英文查找
                string strProtocol_TCP = "";
                string strProtocol_UDP = "";
                if (IsAllAscii)
                {
                    strProtocol_TCP = GetMessageString("FW_Protocol_TCP", "en-US");
                    strProtocol_UDP = GetMessageString("FW_Protocol_UDP", "en-US");
                }
                else
                {
                    strProtocol_TCP = GetMessageString("FW_Protocol_TCP");
                    strProtocol_UDP = GetMessageString("FW_Protocol_UDP");
                }
                //if exist profilename && protocol
                Boolean IsSetRule_AsProfileAndProtocol = false;
                int iFoundTCPUDP = 0;

                // Counts rules that list the current profile and whose protocol is exactly the TCP
                // or UDP label. Profile is tested with Contains, so a rule for "Domain,Private"
                // counts for Private. A count of exactly two marks the rule set: one TCP plus one
                // UDP gives 2, but so do two UDP rules, while two TCP rules plus one UDP gives 3
                // and leaves IsSetRule false.
                foreach (DPMServiceRule dpmServiceRuleTmp in listDPMServiceRule)
                {
                    if (dpmServiceRuleTmp.Profile.Contains(strCurrentProfile)
                        && (dpmServiceRuleTmp.Protocol.Equals(strProtocol_UDP)))
                    {
                        iFoundTCPUDP = iFoundTCPUDP + 1;
                    }
                    else if (dpmServiceRuleTmp.Profile.Contains(strCurrentProfile)
                        && (dpmServiceRuleTmp.Protocol.Equals(strProtocol_TCP)))
                    {
                        iFoundTCPUDP = iFoundTCPUDP + 1;
                    }
                }
                if (2 == iFoundTCPUDP)
                {
                    //DPM Service RuleのTCPとUDP両方とも見つかった場合
                    IsSetRule_AsProfileAndProtocol = true;
                }

                Boolean IsUDPRule_OK = false;
                Boolean IsTCPRule_OK = false;
                string strEffective_YES = "";
                if (IsAllAscii)
                {
                    strEffective_YES = GetMessageString("FW_Effective_YES", "en-US");
                }
                else
                {
                    strEffective_YES = GetMessageString("FW_Effective_YES");
                }

                // A protocol is OK when at least one rule for that protocol and profile has an
                // enabled field equal to the localized yes label. A disabled duplicate does not
                // cancel an enabled rule.
                foreach (DPMServiceRule item in listDPMServiceRule)
                {
                    //TCP UDPどちらもDPM Rulesに設定済み
                    if (!IsUDPRule_OK
                        && item.Protocol.Equals(strProtocol_UDP)
                        && item.Effective.Equals(strEffective_YES)
                        && item.Profile.Contains(strCurrentProfile))
                    {
                        IsUDPRule_OK = true;
                    }
                    else if (!IsTCPRule_OK
                        && item.Protocol.Equals(strProtocol_TCP)
                        && item.Effective.Equals(strEffective_YES)
                        && item.Profile.Contains(strCurrentProfile))
                    {
                        IsTCPRule_OK = true;
                    }
                }

                // The key was added at the top of the method, so this always updates the
                // placeholder entry.
                if (dicCurrentServiceRuleState.Keys.Contains(serviceName))
                {
                    dicCurrentServiceRuleState[serviceName].IsSetRule = IsSetRule_AsProfileAndProtocol;
                    dicCurrentServiceRuleState[serviceName].IsUdpRuleOK = IsUDPRule_OK;
                    dicCurrentServiceRuleState[serviceName].IsTcpRuleOK = IsTCPRule_OK;
                }
            }
            catch
            {
                
            }
        }

        /// <summary>
        /// 获取存储在resx中的各Message
        /// </summary>
        /// <param name="key">key</param>
        /// <returns>返回值</returns>
        private static string GetMessageString(string name)
        {
            // Looks the name up in the embedded resources for the current UI culture, falling back
            // through parent cultures to the neutral resources. A name missing everywhere returns
            // null. The UI culture is set to a new instance of itself, which leaves the culture
            // name unchanged.
            System.Resources.ResourceManager rm = new System.Resources.ResourceManager
                    ("DPMEnvCheck.Properties.Resources", typeof(DPMEnvCheck.Properties.Resources).Assembly);

            string cultureName = System.Globalization.CultureInfo.CurrentUICulture.Name;
            System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo(cultureName);

            return rm.GetString(name, new System.Globalization.CultureInfo(cultureName));
        }
        /// <summary>
        /// 获取存储在resx中的各Message
        /// </summary>
        /// <param name="name"></param>
        /// <param name="str"></param>
        /// <returns></returns>
        private static string GetMessageString(string name, string str)
        {
            // Same lookup for an explicit culture name such as "en-US". It is used to read English
            // netsh output whatever the UI language. An unknown culture name makes the CultureInfo
            // constructor throw.
            System.Resources.ResourceManager rm = new System.Resources.ResourceManager
                    ("DPMEnvCheck.Properties.Resources", typeof(DPMEnvCheck.Properties.Resources).Assembly);

            return rm.GetString(name, new System.Globalization.CultureInfo(str));
        }

        /// <summary>
        /// 当前Profiles获取
        /// </summary>
        /// <param name="result">结果</param>
        private static void CheckCurrentprofile(String result)
        {
            // Turns netsh currentprofile output into CurrentProfile entries. Each group is a
            // settings heading followed by a state line and a firewall policy line. The policy
            // line completes the group: it adds the entry unless currentProfileList already
            // contains an equal one, then resets the fields.
            System.Boolean IsAllAscii = false;
            IsAllAscii = Program.IsAllAscii(result);

            string strFW_Profile_Setting = "";
            string strFW_Profile_State = "";
            string strFW_Profile_FirewallPolicy = "";

            if (IsAllAscii)
            {
                strFW_Profile_Setting = GetMessageString("FW_Profile_Setting", "en-US");
                strFW_Profile_State = GetMessageString("FW_Profile_State", "en-US");
                strFW_Profile_FirewallPolicy = GetMessageString("FW_Profile_FirewallPolicy", "en-US");
            }
            else
            {
                strFW_Profile_Setting = GetMessageString("FW_Profile_Setting");
                strFW_Profile_State = GetMessageString("FW_Profile_State");
                strFW_Profile_FirewallPolicy = GetMessageString("FW_Profile_FirewallPolicy");
            }

           
            string[] temp = result.Split('\n');
            string strCurrentProfile = null;
            string strCurrentProfileState = null;
            Boolean IsCurrentProfileStateOFF = false;
            Boolean IssetBlockAlways = false;
            string strCurrentProfileFirewallPolicy = null;

            Boolean IsProcessCompose = false; //一组数据是否组成
            foreach (string str in temp)
            {
                if (str.Contains(strFW_Profile_Setting) && (!IsProcessCompose))
                {
                    // The profile type is the heading text before the settings label, trimmed. It
                    // must match the profile field printed by netsh show rule, because
                    // CheckServiceFirewallRule compares the two with Contains.
                    strCurrentProfile = (str.Substring(0, str.IndexOf(strFW_Profile_Setting))).Trim();
                    IsProcessCompose = true;
                }
                else if (str.Contains(strFW_Profile_State) & IsProcessCompose)
                {
                    strCurrentProfileState = (str.Substring(str.IndexOf(strFW_Profile_State) + strFW_Profile_State.Length)).Trim();
                    string strProfileState_OFFtemp = "";
                    if (IsAllAscii)
                    { 
                        strProfileState_OFFtemp = GetMessageString("FW_STATE_OFF", "en-US");
                    }
                    else
                    {
                        strProfileState_OFFtemp = GetMessageString("FW_STATE_OFF");
                    }

                    // Only an exact match with the localized OFF text marks the profile as off.
                    // Any other text counts as on.
                    if (strCurrentProfileState.Equals(strProfileState_OFFtemp))
                    {
                        IsCurrentProfileStateOFF = true;
                    }
                }
                else if (str.Contains(strFW_Profile_FirewallPolicy) & IsProcessCompose)
                {
                    strCurrentProfileFirewallPolicy = (str.Substring(str.IndexOf(strFW_Profile_FirewallPolicy) + strFW_Profile_FirewallPolicy.Length)).Trim();
                    // The policy is compared with the fixed token BlockInboundAlways in both
                    // language paths, not with a resource string.
                    if (strCurrentProfileFirewallPolicy.Contains("BlockInboundAlways"))
                    {
                        IssetBlockAlways = true;
                    }

                    // Packs the state and policy gathered for this heading into one
                    // CurrentProfile.
                    CurrentProfile temppreInfo = new CurrentProfile(strCurrentProfile, strCurrentProfileState, IsCurrentProfileStateOFF, IssetBlockAlways, strCurrentProfileFirewallPolicy);

                    //同じタイプのCurrentProfile引かないように、このタイプ以前にながら使う
                    if (!currentProfileList.Contains(temppreInfo))
                    {
                        currentProfileList.Add(temppreInfo);
                    }
                    IsProcessCompose = false;
                    strCurrentProfile = null;
                    strCurrentProfileState = null;
                    IsCurrentProfileStateOFF = false;
                    IssetBlockAlways = false;
                    strCurrentProfileFirewallPolicy = null;
                }
            }
        }

        /// <summary>
        /// DHCPサーバの設定を読み取る
        /// </summary>
        private static void CheckDHCPInfo(String result)
        {
            // Scans the dump for a scope IP range line and a PXEClient option 60 line, and stops
            // early once both are found. Both flags can only become true, so the check is meant to
            // run once.
            string[] temp = result.Split('\n');
            foreach (string str in temp)
            {
                if (IsSetIprangeInfo
                    && IsSetOption60Info)
                {
                    break;
                }

                // All three substrings must appear on the same line for it to count as an IP range
                // line.
                if (str.Contains("Dhcp Server")
                    && str.Contains("Scope")
                    && str.Contains("Add iprange"))
                {
                   IsSetIprangeInfo = true;
                }
                else if (str.Contains("Dhcp Server")
                    && str.Contains("set optionvalue 60 STRING")
                    && str.Contains("PXEClient"))
                {
                    IsSetOption60Info = true;
                }
            }

            // DeploymentManager
            RegistryKey DPMRoot = Registry.LocalMachine.OpenSubKey(DPMRootName,true);

            // A missing key gives -1. A present key with the value absent or empty keeps the
            // earlier value, which is still -1 because nothing else sets it first.
            if (null == DPMRoot)
            {
                DHCPServerLessMode = -1;
            }
            else
            {
                Object DPMValue = DPMRoot.GetValue("DHCPServerLessMode");
                if (null != DPMValue)
                {
                    // Registry strings can carry trailing NUL characters, so they are trimmed
                    // before the number is parsed.
                    string DPMStr = DPMValue.ToString().TrimEnd('\0');
                    if (!string.IsNullOrEmpty(DPMStr))
                    {
                       DHCPServerLessMode = Convert.ToInt32(DPMStr);
                    }
                }
                DPMRoot.Close();
            }

            //PXE
            RegistryKey PXERoot = Registry.LocalMachine.OpenSubKey(PXERootName,true);

            if (null == PXERoot)
            {
                UseDHCPPort = -1;
            }
            else
            {
                Object PXEValue = PXERoot.GetValue("UseDHCPPort");
                if (null != PXEValue)
                {
                    string PXEStr = PXEValue.ToString().TrimEnd('\0');
                    if (!string.IsNullOrEmpty(PXEStr))
                    {
                        UseDHCPPort = Convert.ToInt32(PXEStr);
                    }
                }
                PXERoot.Close();
            }
        }
        /// <summary>
        /// 文字列から、開始と終了の文字の中に値を入れる
        /// </summary>
        /// <param name="str">検索対象文字列</param>
        /// <param name="begin">開始文字列</param>
        /// <param name="end">終了文字列</param>
        /// <returns>返回值</returns>
        private static string GetValueWithRegex(string str, string begin, string end)
        {
            // begin and end are regular expression fragments, not literal text, which is why
            // callers escape parentheses. The lookbehind and lookahead keep both delimiters out of
            // the result, and the lazy match stops at the first end after begin. Example: begin
            // "a\(" and end "\)" on "a(1,2)" return "1,2". No match returns an empty string.
            Regex rg = new Regex("(?<=(" + begin + "))[.\\s\\S]*?(?=(" + end + "))",
                RegexOptions.Multiline | RegexOptions.Singleline);
            return rg.Match(str).Value;
        }
        /// <summary>
        /// 送信情報を保存する
        /// </summary>
        /// <param name="info">文字列情報</param>
        private static void GetSendInfo(string info)
        {
            // Parses a send line of the form SendDHCPData().Client(A,B,C) --> Serv(D). A is the
            // dictionary key and B is the local address. A Client part that does not split into
            // exactly three fields is ignored, and an empty match splits into one field. Only the
            // first send line for a key creates an entry, so later sends cannot overwrite the
            // address.
            string IPInt = null;
            string localIp = null;
            string[] pattern = GetValueWithRegex(info, "SendDHCPData\\(\\)\\.Client\\(", "\\) --\\> Serv\\(").Split(',');
            string remotIp = GetValueWithRegex(info, "\\) --\\> Serv\\(", "\\)");

            if (pattern.Count() == 3)
            {
                IPInt = pattern[0];
                localIp = pattern[1];
            }

            if ((IPInt != null) && (!m_DHCPInfos.ContainsKey(IPInt)))
            {
                DhcpServerInfo dhcpserverInfo = new DhcpServerInfo();
                dhcpserverInfo.strIpAddress = localIp.Trim();
                m_DHCPInfos.Add(IPInt, dhcpserverInfo);
            }
        }
        /// <summary>
        /// 応答情報を保存する
        /// </summary>
        /// <param name="info">文字列情報</param>
        private static void GetReceInfo(string info)
        {
            // Parses a receive line of the form RecvDHCPDataThread().Client(A,B,C) <-- Serv(D,E)
            // and adds D to the server list of key A. A reply for a key with no earlier send line
            // is dropped, and a server that answers twice is stored once.
            string IPInt = null;
            string remotIp = null;
            string strTmp1 = null;
            string strTmp2 = null;
            string[] pattern1 = GetValueWithRegex(info, "RecvDHCPDataThread\\(\\)\\.Client\\(", "\\) \\<-- Serv\\(").Split(',');
            string[] pattern2 = GetValueWithRegex(info, "\\) \\<-- Serv\\(", "\\)").Split(',');

            if (pattern1.Count() == 3)
            {
                IPInt = pattern1[0];
                strTmp1 = pattern1[1];
            }
            if (pattern2.Count() == 2)
            {
                remotIp = pattern2[0];
                strTmp2 = pattern2[1];
            }

            if ((IPInt != null) && (m_DHCPInfos.ContainsKey(IPInt)))
            {
                DhcpServerInfo dhcpserverInfo = m_DHCPInfos[IPInt];
                if (null != dhcpserverInfo.lstDhcpServerList)
                {
                    if (remotIp != null)
                    {
                        if (!dhcpserverInfo.lstDhcpServerList.Contains(remotIp.Trim()))
                        {
                            dhcpserverInfo.lstDhcpServerList.Add(remotIp.Trim());
                        }
                    }
                }
                else
                {
                    // The first reply creates the list. Until then a null list means the interface
                    // sent but heard nothing, which the report shows as 0 servers.
                    dhcpserverInfo.lstDhcpServerList = new List<string>();
                    if (remotIp != null)
                    {
                        dhcpserverInfo.lstDhcpServerList.Add(remotIp.Trim());
                    }
                }

                m_DHCPInfos[IPInt] = dhcpserverInfo;
            }
        }
        /// <summary>
        /// DHCPチェック
        /// </summary>
        private static void CheckMutilDHCP(String result)
        {
            // Passes each output line to the send parser, the receive parser, or both if it
            // contains both markers. Replies are recorded only for existing keys, so a send line
            // has to come before its replies in the output.
            string[] temp = result.Split('\n');

            foreach (string str in temp)
            {
                if (str.Contains("SendDHCPData().Client"))
                {
                    GetSendInfo(str);
                }

                if (str.Contains("RecvDHCPDataThread().Client"))
                {
                    GetReceInfo(str);
                }
            }
        }
        /// <summary>
        /// cmdコマンドの実行
        /// </summary>
        /// <param name="command">コマンド</param>
        /// <param name="exitCode">終了コード</param>
        /// <returns>返回值名</returns>
        private static string ExcuteCommand(string command, ref int exitCode)
        {
            // Runs the command through cmd.exe /C with the whole string quoted, so "&" chains chcp
            // and netsh in one shell. Output is read to the end before waiting, so a large dump
            // cannot fill the pipe and stall the child. On an exception, the message is returned
            // as the output and exitCode keeps the value the caller passed in.
            string result = null;

            try
            {
                using (Process proc = new Process())
                {

                    proc.StartInfo.FileName = "cmd.exe";
                   
                    proc.StartInfo.Arguments = "/C \"" + command + "\"";
                    proc.StartInfo.UseShellExecute = false; 
                    proc.StartInfo.CreateNoWindow = true;  
                    proc.StartInfo.RedirectStandardOutput = true;
                    proc.StartInfo.RedirectStandardError = true;
                    proc.StartInfo.StandardOutputEncoding = Encoding.UTF8;//应付chcp 65001 fails to convert UTF8 to shiftJis bug
                    proc.StartInfo.StandardErrorEncoding = Encoding.UTF8;
                    proc.Start();

                    result = proc.StandardOutput.ReadToEnd();

                    proc.WaitForExit();
                    exitCode = proc.ExitCode;

                    proc.Close();
                }
            }
            catch (Exception ex)
            {
                result = ex.Message;
            }

            return result;
        }
        /// <summary>
        /// cmdコマンドの実行
        /// </summary>
        /// <param name="command">コマンド</param>
        /// <returns>返回值名</returns>
        private static string ExcuteCommandWithoutExitCode(string command)
        {
            // Same shell call as ExcuteCommand but without an exit code. It is used for the
            // per-rule queries, where an unknown rule name just produces text the parser finds
            // nothing in.
            string result = null;

            try
            {
                using (Process proc = new Process())
                {

                    proc.StartInfo.FileName = "cmd.exe";
                   
                    proc.StartInfo.Arguments = "/C \"" + command + "\"";
                    proc.StartInfo.UseShellExecute = false; 
                    proc.StartInfo.CreateNoWindow = true;  
                    proc.StartInfo.RedirectStandardOutput = true;
                    proc.StartInfo.RedirectStandardError = true;
                    proc.StartInfo.StandardOutputEncoding = Encoding.GetEncoding("UTF-8");//应付chcp 65001 fails to convert UTF8 to shiftJis bug
                    proc.StartInfo.StandardErrorEncoding = Encoding.GetEncoding("UTF-8");
                   
                    proc.Start();

                    result = proc.StandardOutput.ReadToEnd();

                    proc.WaitForExit();
                    
                    proc.Close();
                }
            }
            catch (Exception ex)
            {
                result = ex.Message;
            }

            return result;
        }  
        /// <summary>
        /// 実行ファイルの呼ぶ
        /// </summary>
        /// <param name="command">コマンド</param>
        /// <param name="exitCode">終了コード</param>
        /// <returns>返回值名</returns>
        private static string ExcuteCommandEx(string command, ref int exitCode)
        {
            // Starts the file directly, without a shell, and uses the default output encoding.
            // exitCode is preset to -1, so a tool that cannot start reports -1, with the exception
            // message as its output.
            string result = null;
            exitCode = -1;

            try
            {
                using (Process proc = new Process())
                {
                    proc.StartInfo.FileName = command;

                    proc.StartInfo.UseShellExecute = false; 
                    proc.StartInfo.CreateNoWindow = true; 
                    proc.StartInfo.RedirectStandardOutput = true;
                    proc.StartInfo.RedirectStandardError = true;

                    proc.Start();

                    result = proc.StandardOutput.ReadToEnd();

                    proc.WaitForExit();
                    exitCode = proc.ExitCode;

                    proc.Close();
                }
            }
            catch (Exception ex)
            {
                result = ex.Message;
            }

            return result;
        }
        /// <summary>
        /// 引数付きコマンドの実行
        /// </summary>
        /// <param name="filePath">コマンドパス</param>
        /// <param name="argument">引数</param>
        /// <param name="redirectStandard">標準出力</param>
        /// <returns>返回值名</returns>
        public static int ExcuteCommandWithParam(string filePath, string argument, ref string redirectStandard)
        {
            // Runs filePath with its own folder as the working directory and returns its exit
            // code. It returns 1 when the folder cannot be derived or the start fails. Output
            // lines are joined without separators, so the lines "ab" and "cd" give "abcd".
            // ConvertDBPWD uses this string as is.
            redirectStandard = string.Empty;
            string workingDir = Path.GetDirectoryName(filePath);
            if (string.IsNullOrEmpty(workingDir))
            {
                redirectStandard = "Get Directory failed(" + filePath + ").";
                return 1; //Error
            }

            Process proc = new Process();

            try
            {
                proc.StartInfo.FileName = filePath;

                proc.StartInfo.WorkingDirectory = workingDir;
                proc.StartInfo.Arguments = argument;
                
                proc.StartInfo.ErrorDialog = false;
                proc.StartInfo.CreateNoWindow = true;
                proc.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                proc.StartInfo.UseShellExecute = false;
                proc.StartInfo.RedirectStandardOutput = true;
                proc.StartInfo.RedirectStandardInput = false;
                proc.StartInfo.RedirectStandardError = true;
                proc.EnableRaisingEvents = true;
                proc.Start();

                proc.WaitForExit();
                
                while (!proc.StandardOutput.EndOfStream)
                {
                    redirectStandard = redirectStandard + proc.StandardOutput.ReadLine();
                }

                return proc.ExitCode;
            }
            catch (Exception ex)
            {
                redirectStandard = "system error：" + ex.Message;
                return 1; //Error
            }
            finally
            {
                // The finally block runs after either return, so the Process is always closed and
                // disposed.
                proc.Close();
                proc.Dispose();
            }
        }

        /// <summary>
        /// デプロイメントマネージャのサービスの状態チェック
        /// </summary>
        /// <returns>返回值</returns>
        public static bool CheckDPMServiceStatus(string logPath)
        {
            // Queries each comma-separated service from InstalledServices and stores display name
            // to running flag in m_DPMServicesStartStatus. Only Running maps to true. Every
            // pending, paused or unknown state maps to false, so the report lists it as stopped.
            // Each result is appended to GetDPMServicesStatus.log.
            string logStr = "";
             if (string.IsNullOrEmpty(m_InstalledServiceStr))
            {
                logStr = "Cannot find Installed DPM services from registry.\n";
                WriteLog(logPath + @"/GetDPMServicesStatus.log", logStr);
                return false;
            }


             string[] serviceNames = m_InstalledServiceStr.Split(',');
            foreach (string service in serviceNames)
            {
                ServiceController sc = new ServiceController(service);
                // A service that does not exist makes Status throw, and a repeated display name
                // makes Add throw. Both are logged and the service is left out, while the method
                // still returns true.
                try
                {
                    if (sc.Status.Equals(ServiceControllerStatus.Running))
                    {
                        m_DPMServicesStartStatus.Add(sc.DisplayName, true);
                        logStr = sc.DisplayName + ": Running\n";
                    }
                    else if (sc.Status.Equals(ServiceControllerStatus.Stopped))
                    {
                        m_DPMServicesStartStatus.Add(sc.DisplayName, false);
                        logStr = sc.DisplayName + ": Stopped\n";
                    }
                    else if (sc.Status.Equals(ServiceControllerStatus.StopPending))
                    {
                        m_DPMServicesStartStatus.Add(sc.DisplayName, false);
                        logStr = sc.DisplayName + ": StopPending\n";
                    }
                    else if (sc.Status.Equals(ServiceControllerStatus.Paused))
                    {
                        m_DPMServicesStartStatus.Add(sc.DisplayName, false);
                        logStr = sc.DisplayName + ": Paused\n";
                    }
                    else if (sc.Status.Equals(ServiceControllerStatus.PausePending))
                    {
                        m_DPMServicesStartStatus.Add(sc.DisplayName, false);
                        logStr = sc.DisplayName + ": PausePending\n";
                    }
                    else if (sc.Status.Equals(ServiceControllerStatus.StartPending))
                    {
                        m_DPMServicesStartStatus.Add(sc.DisplayName, false);
                        logStr = sc.DisplayName + ": StartPending\n";
                    }
                    else if (sc.Status.Equals(ServiceControllerStatus.ContinuePending))
                    {
                        m_DPMServicesStartStatus.Add(sc.DisplayName, false);
                        logStr = sc.DisplayName + ": ContinuePending\n";
                    }
                    else
                    {
                        // ここに入ると処理を見直す
                        m_DPMServicesStartStatus.Add(sc.DisplayName, false);
                        logStr = sc.DisplayName + ": invalid(" + sc.Status.ToString() + ")\n";
                    }

                    WriteLog(logPath + @"/GetDPMServicesStatus.log", logStr);
                }
                catch (Exception ex)
                {
                    logStr = string.Format("Failed to get service status, err:{0}\n", ex.Message);
                    WriteLog(logPath + @"/GetDPMServicesStatus.log", logStr);
                }
            }
            
            return true;
        }

        //ネットワーク接続チェック
        /// <summary>
        /// 管理対象クライアントとのネットワーク接続チェック
        /// </summary>
        public static bool CheckNetworkWithMachines(string logPath)
        {
            // Loads the ports, opens the database and then reads the settings file, in that order,
            // because ConnectToDB builds its connection string from the port.ini values. The check
            // setting then decides what happens: NO stops here, YES logs the configured targets,
            // and ALL goes straight to the client query. Returns false only when the client query
            // fails.
            string strTmp = null;
            
            GetPortInfoFromPortINI(logPath);
            ConnectToDB(logPath);
            GetSettingInfoFromConfigINI(logPath);
            
            // A missing or unreadable settings file leaves m_CheckSetting at its default, which
            // then drives this branch.
            if (m_CheckSetting.Equals(DPMDefaultNetworkSettingInfo.NO))
            {
                WriteLog(logPath + @"/GetNetworkStatusWithClient.log", "Do not check the network communication.\n");
                return true; // 0
            }
            else if (m_CheckSetting.Equals(DPMDefaultNetworkSettingInfo.YES))
            {
                // YES with no target in any section means there is nothing to test. It returns
                // success, and the report says that no targets were set.
                if (m_TargetMACList.Count == 0
                    && m_TargetNameList.Count == 0
                    && m_TargetGroupNameList.Count == 0
                    && m_TargetIPList.Count == 0)
                {
                    Console.WriteLine(GetMessageString("MESSAGE_NETWORK_NOMACHINE"));
                    WriteLog(logPath + @"/GetNetworkStatusWithClient.log", "No check machines in setting file.\n");
                    return true; // 0
                }
                else
                {
                    if (m_TargetMACList.Count != 0)
                    {
                        strTmp = "[TargetClientsByMAC]\n";
                        WriteLog(logPath + @"/GetNetworkStatusWithClient.log", strTmp);
                        for (int i = 0; i < m_TargetMACList.Count; i++)
                        {
                            WriteLog(logPath + @"/GetNetworkStatusWithClient.log", m_TargetMACList[i] + "\n");
                        }
                    }
                    
                    if (m_TargetNameList.Count != 0)
                    {
                        strTmp = "[TargetClientsByName]\n";
                        WriteLog(logPath + @"/GetNetworkStatusWithClient.log", strTmp);
                        for (int i = 0; i < m_TargetNameList.Count; i++)
                        {
                            WriteLog(logPath + @"/GetNetworkStatusWithClient.log", m_TargetNameList[i] + "\n");
                        }                        
                    }
                    
                    if (m_TargetGroupNameList.Count != 0)
                    {
                        strTmp = "[TargetClientsByGroupName]\n";
                        WriteLog(logPath + @"/GetNetworkStatusWithClient.log", strTmp);
                        for (int i = 0; i < m_TargetGroupNameList.Count; i++)
                        {
                            WriteLog(logPath + @"/GetNetworkStatusWithClient.log", m_TargetGroupNameList[i] + "\n");
                        } 
                    }
                    
                    if (m_TargetIPList.Count != 0)
                    {
                        strTmp = "[TargetClientsByIP]\n";
                        WriteLog(logPath + @"/GetNetworkStatusWithClient.log", strTmp);
                        for (int i = 0; i < m_TargetIPList.Count; i++)
                        {
                            WriteLog(logPath + @"/GetNetworkStatusWithClient.log", m_TargetIPList[i] + "\n");
                        }
                    
                    }
                }
            }
            
            // Reached for ALL, or for YES with targets. The query also fills m_clientList through
            // the selection rules.
            if (!GetClientInfoFromDB(logPath))
            {
                WriteLog(logPath + @"/GetNetworkStatusWithClient.log", "GetClientInfoFromDB Failed.\n");
                return false;
            }

            // m_UnmanagedIPList can hold addresses even when no managed client was selected, so
            // unmanaged IPs alone still make ConnectToClients run their ping checks.
            if (m_clientList.Count == 0 && m_UnmanagedIPList.Count == 0)
            {
                Console.WriteLine(GetMessageString("MESSAGE_NETWORK_NOMACHINE"));
                WriteLog(logPath + @"/GetNetworkStatusWithClient.log", "No managed machines from DB.\n");
                return true; // 0
            }
            else
            {
                ConnectToClients(logPath);
            }
            
            WriteLog(logPath + @"/GetNetworkStatusWithClient.log", "CheckNetworkWithMachines End.\n");
            return true; // 0
        }
        /// <summary>
        /// Portini
        /// </summary>
        public static void GetPortInfoFromPortINI(string logPath)
        {
            // Reads port.ini from the BASE_DIR folder found in the registry and overrides the
            // three port fields. Lines starting with "#" are skipped, as are lines without a
            // non-empty key and value around the first "=". Keys are matched case-sensitively.
            string strTmp = null;
            int iTmp = 0;
            StreamReader reader = null;

            if (string.IsNullOrEmpty(m_PortiniDir))
            {
                WriteLog(logPath + @"/GetNetworkStatusWithClient.log", "Port.ini folder is empty.\n");
                return;
            }

            strTmp = "Port.ini folder".PadRight(32) + " = " + m_PortiniDir + "\n";
            WriteLog(logPath + @"/GetNetworkStatusWithClient.log", strTmp);
            try
            {
                // A missing file throws into the catch below, which logs it and keeps all the
                // default ports.
                reader = new StreamReader(m_PortiniDir + @"/port.ini");
                
                string strLine = null;

                while ((strLine = reader.ReadLine()) != null)
                {
                    if (strLine.Trim().StartsWith("#"))
                    {
                        continue;
                    }
                    
                    string[] stArr = strLine.Split('=');
                    // Example: "PostgreSQL = 5433" splits into "PostgreSQL " and " 5433", trims to
                    // the key and 5433, and sets m_PostgrePort. For "a=b=c" only a and b are used.
                    if ((stArr.Length >= 2) && (stArr[0] != string.Empty) && (stArr[1] != string.Empty))
                    {
                        stArr[0] = stArr[0].Trim();
                        stArr[1] = stArr[1].Trim();
                    }
                    else
                    {
                        continue;
                    }
                    
                    // Checked again after trimming, because a value made only of spaces passes the
                    // earlier empty test.
                    if (stArr[1] == "")
                    {
                        continue;
                    }

                    switch (stArr[0])
                    {
                        case "RemoteDBServer":
                            try
                            {
                                iTmp = Convert.ToInt32(stArr[1]);
                                // Zero, negative and non-numeric values keep the current port. A
                                // parse error is logged, and the port actually used is logged
                                // either way.
                                if (iTmp > 0)
                                {
                                    m_RemoteSQLPort = iTmp;
                                }
                            }
                            catch (Exception ex)
                            {
                                strTmp = "Failed to get RemoteDBServer Port. (" + ex.Message + ")\n";
                                WriteLog(logPath + @"/GetNetworkStatusWithClient.log", strTmp);
                            }

                            strTmp = "RemoteSQLPort".PadRight(32) + " = " + m_RemoteSQLPort.ToString() + "\n";
                            WriteLog(logPath + @"/GetNetworkStatusWithClient.log", strTmp);
                            break;
                        case "PostgreSQL":
                            try
                            {
                                iTmp = Convert.ToInt32(stArr[1]);
                                if (iTmp > 0)
                                {
                                    m_PostgrePort = iTmp;
                                }
                            }
                            catch (Exception ex)
                            {
                                strTmp = "Failed to get PostgreSQL Port. (" + ex.Message + ")\n";
                                WriteLog(logPath + @"/GetNetworkStatusWithClient.log", strTmp);
                            }

                            strTmp = "PostgrePort".PadRight(32) + " = " + m_PostgrePort.ToString() + "\n";
                            WriteLog(logPath + @"/GetNetworkStatusWithClient.log", strTmp);
                            break;
                        case "ShutdownReboot":
                            try
                            {
                                iTmp = Convert.ToInt32(stArr[1]);
                                if (iTmp > 0)
                                {
                                    m_ShutdownRebootPort = iTmp;
                                }
                            }
                            catch (Exception ex)
                            {
                                strTmp = "Failed to get ShutdownReboot Port. (" + ex.Message + ")\n";
                                WriteLog(logPath + @"/GetNetworkStatusWithClient.log", strTmp);
                            }

                            strTmp = "ShutdownRebootPort".PadRight(32) + " = " + m_ShutdownRebootPort.ToString() + "\n";
                            WriteLog(logPath + @"/GetNetworkStatusWithClient.log", strTmp);
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                strTmp = "Failed to get port.ini. error:" + ex.Message + "\n";
                WriteLog(logPath + @"/GetNetworkStatusWithClient.log", strTmp);
            }

            // The reader is closed after the try, so it is released whether or not reading failed.
            if (null != reader)
            {
                reader.Close();
            }
        }
        /// <summary>
        /// EnvCheckSetting.iniの情報を取得する
        /// </summary>
        public static void GetSettingInfoFromConfigINI(string logPath)
        {
            // Reads EnvCheckSetting.ini next to the executable in two passes. The first pass
            // lowercases every line and reads key=value pairs under [setting] until a target
            // section heading. The second pass collects MAC, name, group and IP targets by
            // section, and runs only when the check setting is YES. A missing file leaves every
            // setting at its default.
            string strTmp = "";
            string strLine = "";
            int iCategory = 0;
            StreamReader reader = null;
            
            string strTempPath = AppDomain.CurrentDomain.BaseDirectory;
            if (string.IsNullOrEmpty(strTempPath))
            {
                WriteLog(logPath + @"/GetNetworkStatusWithClient.log", "Get EnvCheckSetting.ini folder path failed.\n");
                return;
            }
            string iniPath = strTempPath + @"EnvCheckSetting.ini";
            if (!File.Exists(iniPath))
            {
                WriteLog(logPath + @"/GetNetworkStatusWithClient.log", "EnvCheckSetting.ini does not exist.\n");
                return;
            }

            try
            {
                reader = new StreamReader(iniPath);
                int iTmp = 0;
                while ((strLine = reader.ReadLine()) != null)
                {
                    // Lowercasing the whole line makes keys and values case-insensitive, so the
                    // check setting value is compared in lowercase below.
                    strLine = strLine.ToLower().Trim();
                    if (strLine.Equals("[setting]"))
                    {
                        // The inner loop reads lines up to the next target heading. The outer loop
                        // then continues after that heading and enters again only at another
                        // [setting] line.
                        while ((strLine = reader.ReadLine()) != null)
                        {
                            strLine = strLine.ToLower().Trim();
                        
                            if (string.IsNullOrEmpty(strLine) || (strLine.StartsWith("#")))
                            {
                                continue;
                            }

                            if (strLine.Equals("[targetclientsbymac]")
                                ||strLine.Equals("[targetclientsbyname]")
                                ||strLine.Equals("[targetclientsbygroupname]")
                                ||strLine.Equals("[targetclientsbyip]"))
                            {
                                break;
                            }

                            string[] stArr = strLine.Split('=');
                            // Exactly one "=" is required here, unlike in port.ini, so "a=b=c" is
                            // skipped.
                            if (stArr.Length != 2)
                            {
                                continue;
                            }

                            stArr[0] = stArr[0].Trim();
                            stArr[1] = stArr[1].Trim();

                            if (string.IsNullOrEmpty(stArr[0]) || string.IsNullOrEmpty(stArr[1]))
                            {
                                continue;
                            }

                            switch (stArr[0])
                            {

                                case "networkcommunicationcheck":
                                    m_CheckSetting = stArr[1];
                                    // Any value other than ALL, YES or NO falls back to the
                                    // default flag, and the value actually used is logged.
                                    if ((!m_CheckSetting.Equals(DPMDefaultNetworkSettingInfo.ALL))
                                        && (!m_CheckSetting.Equals(DPMDefaultNetworkSettingInfo.YES))
                                        && (!m_CheckSetting.Equals(DPMDefaultNetworkSettingInfo.NO)))
                                    {
                                        m_CheckSetting = DPMDefaultNetworkSettingInfo.NetworkCheckFlag;
                                    }

                                    strTmp = "NetworkCommunicationCheck".PadRight(32) + " = " + m_CheckSetting + "\n";
                                    WriteLog(logPath + @"/GetNetworkStatusWithClient.log", strTmp);
                                    break;
                                case "retrycount":
                                    try
                                    {
                                        iTmp = Convert.ToInt32(stArr[1]);

                                        // Retry count and interval accept 0, meaning a single
                                        // attempt or no wait. The timeouts below must be positive.
                                        // A rejected number keeps the previous value without an
                                        // error line.
                                        if (iTmp >= 0)
                                        {
                                            m_RetryCount = iTmp;
                                        }

                                        strTmp = "RetryCount".PadRight(32) + " = " + m_RetryCount.ToString() + "\n";
                                        WriteLog(logPath + @"/GetNetworkStatusWithClient.log", strTmp);
                                    }
                                    catch (Exception ex)
                                    {
                                        strTmp = "Failed to get RetryCount. (" + ex.Message + ")\n";
                                        WriteLog(logPath + @"/GetNetworkStatusWithClient.log", strTmp);
                                        strTmp = "RetryCount".PadRight(32) + " = " + m_RetryCount.ToString() + "\n";
                                        WriteLog(logPath + @"/GetNetworkStatusWithClient.log", strTmp);
                                    }
                                    
                                    break;
                                case "retryinterval":
                                    try
                                    {
                                    iTmp = Convert.ToInt32(stArr[1]);

                                    if (iTmp >= 0)
                                    {
                                        m_RetryInterval = iTmp;
                                    }
                                    strTmp = "RetryInterval".PadRight(32) + " = " + m_RetryInterval.ToString() + "\n";
                                    WriteLog(logPath + @"/GetNetworkStatusWithClient.log", strTmp);
                                    }
                                    catch (Exception ex)
                                    {
                                        strTmp = "Failed to get RetryInterval. (" + ex.Message + ")\n";
                                        WriteLog(logPath + @"/GetNetworkStatusWithClient.log", strTmp);
                                        strTmp = "RetryInterval".PadRight(32) + " = " + m_RetryInterval.ToString() + "\n";
                                        WriteLog(logPath + @"/GetNetworkStatusWithClient.log", strTmp);
                                    }
                                    break;
                                case "sendtimeout":
                                    try
                                    {
                                        iTmp = Convert.ToInt32(stArr[1]);

                                        if (iTmp > 0)
                                        {
                                            m_SendTimeout = iTmp;
                                        }
                                        strTmp = "SendTimeout".PadRight(32) + " = " + m_SendTimeout.ToString() + "\n";
                                        WriteLog(logPath + @"/GetNetworkStatusWithClient.log", strTmp);
                                    }
                                    catch (Exception ex)
                                    {
                                        strTmp = "Failed to get SendTimeout. (" + ex.Message + ")\n";
                                        WriteLog(logPath + @"/GetNetworkStatusWithClient.log", strTmp);
                                        strTmp = "SendTimeout".PadRight(32) + " = " + m_SendTimeout.ToString() + "\n";
                                        WriteLog(logPath + @"/GetNetworkStatusWithClient.log", strTmp);
                                    }
                                    break;
                                case "connecttimeout":
                                    try
                                    {
                                        iTmp = Convert.ToInt32(stArr[1]);

                                        if (iTmp > 0)
                                        {
                                            m_ConnectTimeout = iTmp;
                                        }
                                        strTmp = "ConnectTimeout".PadRight(32) + " = " + m_ConnectTimeout.ToString() + "\n";
                                        WriteLog(logPath + @"/GetNetworkStatusWithClient.log", strTmp);
                                    }
                                    catch (Exception ex)
                                    {
                                        strTmp = "Failed to get ConnectTimeout. (" + ex.Message + ")\n";
                                        WriteLog(logPath + @"/GetNetworkStatusWithClient.log", strTmp);
                                        strTmp = "ConnectTimeout".PadRight(32) + " = " + m_ConnectTimeout.ToString() + "\n";
                                        WriteLog(logPath + @"/GetNetworkStatusWithClient.log", strTmp);
                                    }
                                    break;
                            // Unknown keys are logged with their value and otherwise ignored.
                            default:
                                    // 無効なキーをログに出力して次の行へ
                                    WriteLog(logPath + @"/GetNetworkStatusWithClient.log", "Invalid setting in the EnvCheckSetting.ini\n");
                                    strTmp = stArr[0].PadRight(32) + " = " + stArr[1] + "\n";
                                    WriteLog(logPath + @"/GetNetworkStatusWithClient.log", strTmp);
                                    break;
                            }

                        }
                    }
                }

                // チェック対象にネットワーク接続チェックを実施しない場合やすべて採用する場合には、対象（MAC、端末名、グループ名、IP）の情報は、無視する。
                if (m_CheckSetting.Equals(DPMDefaultNetworkSettingInfo.NO) || m_CheckSetting.Equals(DPMDefaultNetworkSettingInfo.ALL))
                {
                    // NO and ALL skip the target sections entirely, so targets listed in the file
                    // have no effect in those modes.
                    reader.Close();
                    return;
                }

                // 次にTargetClientInfoを読み取る
                reader.BaseStream.Seek(0, SeekOrigin.Begin); // ストリームの先頭に移動

                while ((strLine = reader.ReadLine()) != null)
                {
                    strLine = strLine.Trim();
                    if (strLine.Equals(""))
                    {
                        continue;
                    }

                    if (strLine.StartsWith("#"))
                    {
                        continue;
                    }

                    // Section headings are compared in lowercase, but target lines keep their
                    // case, so names and groups must match the database values exactly.
                    if (strLine.ToLower().Equals("[targetclientsbymac]"))
                    {
                        iCategory = DPMDefaultNetworkSettingInfo.TargetMachinesByMAC;

                        continue;
                    }

                    if (strLine.ToLower().Equals("[targetclientsbyname]"))
                    {
                        iCategory = DPMDefaultNetworkSettingInfo.TargetMachinesByName;

                        continue;
                    }

                    if (strLine.ToLower().Equals("[targetclientsbygroupname]"))
                    {
                        iCategory = DPMDefaultNetworkSettingInfo.TargetMachinesByGroupName;

                        continue;
                    }

                    if (strLine.ToLower().Equals("[targetclientsbyip]"))
                    {
                        iCategory = DPMDefaultNetworkSettingInfo.TargetMachinesByIP;

                        continue;
                    }

                    if (strLine.ToLower().Equals("[setting]"))
                    {
                        iCategory = 0;
                        continue;
                    }

                    if (iCategory == DPMDefaultNetworkSettingInfo.TargetMachinesByMAC)
                    {
                        // Accepts six hex pairs separated by "-" or "/", such as
                        // 00-1A-2B-3C-4D-5E, and stores them lowercased. Colon-separated addresses
                        // fail the pattern and are skipped without a log entry.
                        string strRegex = @"^([0-9a-fA-F]{2})(([/-][0-9a-fA-F]{2}){5})$";
                        if (Regex.IsMatch(strLine, strRegex))
                        {
                            if (!m_TargetMACList.Contains(strLine.ToLower()))
                            {
                                m_TargetMACList.Add(strLine.ToLower());
                            }
                        }
                    }
                    else if (iCategory == DPMDefaultNetworkSettingInfo.TargetMachinesByName)
                    {
                        if (!m_TargetNameList.Contains(strLine))
                        {
                            m_TargetNameList.Add(strLine);
                        }
                    }
                    else if (iCategory == DPMDefaultNetworkSettingInfo.TargetMachinesByGroupName)
                    {
                        if (!m_TargetGroupNameList.Contains(strLine))
                        {
                            m_TargetGroupNameList.Add(strLine);
                        }
                    }
                    else if (iCategory == DPMDefaultNetworkSettingInfo.TargetMachinesByIP)
                    {
                        // Only addresses that pass IsIPFormat are kept. Each new one also goes
                        // into m_UnmanagedIPList until a managed client claims it.
                        if (IsIPFormat(strLine))
                        {
                            if (!m_TargetIPList.Contains(strLine))
                            {
                                m_TargetIPList.Add(strLine);

                                // 管理対象外発見用リストに登録
                                m_UnmanagedIPList.Add(strLine);
                            }
                        }
                    }
                }     
            }
            catch (Exception ex)
            {
                strTmp = "Read EnvCheckSetting.ini failed.(" + ex.Message + ")\n";
                WriteLog(logPath + @"/GetNetworkStatusWithClient.log", strTmp);
            }

            if (null != reader)
            {
                reader.Close();
            }
        }
        /// <summary>
        /// 管理対象クライアント情報の取得
        /// </summary>
        public static bool GetClientInfoFromDB(string logPath)
        {
            // Runs one query for all managed clients and builds ClientInfo objects from the rows.
            // It then sets m_clientList to every client for ALL, or to the clients matching the
            // targets for YES. A query failure sets m_ConnectDBFlag to FailedToGetClientInfo,
            // which the report shows as a network-state failure.
            string strTmp = null;

            // Connect to DB failed
            if (m_ConnectDBFlag != ConnectionResult.OK)
            {
                WriteLog(logPath + @"/GetNetworkStatusWithClient.log", "Cannot get client info from DB because connect to DB failed.\n");
                return false;
            }

            WriteLog(logPath + @"/GetNetworkStatusWithClient.log", "Excute SQL CMD to get managed client info.\n");
            string sql = null;
            // Both query versions return the same columns: id, names, group path, and comma-joined
            // MAC and IP lists ordered by macflag and IsMajorIP descending. The join excludes
            // groups whose FullPath is exactly "//".
            if (m_PostgreSQLFlag)
            {
                sql = "Select c.ClientID, b.computername, b.displayname, g.fullpath, array_to_string(array(select mac from tblDPMClientMAC where clientid = c.clientid order by macflag desc), ',') as macinfo, array_to_string(array(select ipinfo from tblDPMClientIPInfo where c.clientid = clientid order by IsMajorIP desc), ',') as ipinfo from tblDPMClient c INNER JOIN tblDPMGroup g ON g.FullPath != '//' INNER JOIN tblDPMClientBaseInfo b ON b.ClientID = c.ClientID where c.GroupID = g.GroupID";
            }
            else
            {
                sql = "Select c.ClientID,b.computername,b.displayname,g.fullpath, stuff((select ',' + mac from tblDPMClientMAC where ClientID = c.ClientID order by macflag desc For xml path('')),1,1, '') as macinfo, stuff((select ',' + ipinfo from tblDPMClientIPInfo where ClientID = c.ClientID order by IsMajorIP desc For xml path('')),1,1, '') as ipinfo from tblDPMClient c INNER JOIN tblDPMGroup g ON g.FullPath != '//' INNER JOIN tblDPMClientBaseInfo b ON b.ClientID = c.ClientID where c.GroupID = g.GroupID";
            }
            OdbcDataReader odbcReader = null;
            List<ClientInfo> managedClientList = new List<ClientInfo>(); 
            try
            {
                OdbcCommand odbcCom = new OdbcCommand(sql, m_odbcCon);
                odbcReader = odbcCom.ExecuteReader();
            
                while (odbcReader.Read()) 
                {
                    ClientInfo clientInfo = new ClientInfo();
                    try
                    {
                        // Rows missing the id, computer name, display name, group path or IP list
                        // are skipped, but a missing MAC list is allowed. Each continue skips the
                        // Add at the end of the loop body.
                        if (Convert.IsDBNull(odbcReader["ClientID"]))
                        {
                            continue;
                        }

                        // The cast needs the driver to return an Int32. Any other type throws, and
                        // the per-row catch logs the error and skips that client.
                        clientInfo.ClientID = (int)odbcReader["ClientID"];
                        
                        if (Convert.IsDBNull(odbcReader["ComputerName"]))
                        {
                            continue;
                        }

                        clientInfo.ComputerName = (string)odbcReader["ComputerName"];
                        
                        if (Convert.IsDBNull(odbcReader["DisplayName"]))
                        {
                            continue;
                        }

                        clientInfo.DisplayName = (string)odbcReader["DisplayName"];
                        
                        if (Convert.IsDBNull(odbcReader["FullPath"]))
                        {
                            continue;
                        }

                        string groupname = (string)odbcReader["FullPath"];
                        // Trim('/') removes slashes at both ends, so "/GroupA/Sub/" becomes
                        // "GroupA/Sub", the form that group targets must use.
                        clientInfo.GroupName = groupname.Trim('/');
                        
                        if (!Convert.IsDBNull(odbcReader["macinfo"]))
                        {
                            clientInfo.MACList = (string)odbcReader["macinfo"];
                            
                            string[] mac = clientInfo.MACList.Split(',');
                            
                            foreach (string str in mac)
                            {
                                clientInfo.MACInfo.Add(str);
                            }
                        }
                        
                        if (Convert.IsDBNull(odbcReader["IPinfo"]))
                        {
                            continue;
                        }

                        clientInfo.IPList = (string)odbcReader["IPinfo"];
                        
                        string[] ips = clientInfo.IPList.Split(',');
                        
                        foreach (string ipstr in ips)
                        {
                            // IP entries that fail IsIPFormat are dropped. A client can end up
                            // with no IPs, and ConnectToClient then returns false for it without
                            // trying anything.
                            if (IsIPFormat(ipstr))
                            {
                                IPInfo iPInfoTmp = new IPInfo(ipstr, false, 0, 0, 0, false);
                                clientInfo.IPInfo.Add(iPInfoTmp);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        strTmp = "Get client info abnormally.(" + ex.Message + ")\n";
                        WriteLog(logPath + @"/GetNetworkStatusWithClient.log", strTmp);
                        continue;
                    }

                    managedClientList.Add(clientInfo);
                }
            }
            catch (Exception ex)
            {
                strTmp = "Get client info failed from DB.(" + ex.Message + ")\n";
                WriteLog(logPath + @"/GetNetworkStatusWithClient.log", strTmp);
                m_ConnectDBFlag = ConnectionResult.FailedToGetClientInfo;
                return false;
            }
            finally
            {
                if (odbcReader != null)
                {
                    odbcReader.Close();
                    odbcReader.Dispose();
                }
            }
            
            if (m_CheckSetting.Equals(DPMDefaultNetworkSettingInfo.ALL))
            {
                m_clientList = managedClientList;
            }
            else if (m_CheckSetting.Equals(DPMDefaultNetworkSettingInfo.YES))
            {
                GetClientListFromTagetInfo(managedClientList);
            }
            
            WriteLog(logPath + @"/GetNetworkStatusWithClient.log", "GetClientInfoFromDB End\n");
            return true;
        }
        /// <summary>
        /// 対象クライアントに基づき
        /// 管理対象クライアントの情報リストを新規作成して返す
        /// </summary>
        private static void GetClientListFromTagetInfo(List<ClientInfo> managedClientList)
        {
            // Selects clients by target type in a fixed order: IP, then MAC, then computer or
            // display name, then group. The first rule that matches adds the client and skips the
            // rest. Only IP matching removes addresses from m_UnmanagedIPList, so an IP target
            // counts as managed only if some client owns it.
            int cnt = 0;
            int clientCnt = 0;
            while (clientCnt < managedClientList.Count)
            {
                Boolean IsMatched = false;
                //IPで判定
                if (0 != m_TargetIPList.Count)
                {
                    int ipCnt = managedClientList[clientCnt].IPInfo.Count;
                    for (cnt = 0; cnt < ipCnt; cnt++)
                    {
                        if (m_TargetIPList.Exists(t => t.Equals(managedClientList[clientCnt].IPInfo[cnt].IPAddress)))
                        {
                            if (!m_clientList.Contains(managedClientList[clientCnt]))
                            {
                                 m_clientList.Add(managedClientList[clientCnt]);
                            }
                           
                            m_UnmanagedIPList.Remove(managedClientList[clientCnt].IPInfo[cnt].IPAddress);
                            IsMatched = true;
                        }
                    }

                    if (IsMatched)
                    {
                        ++clientCnt;
                        continue;
                    }
                }
                
                //MACで判定、該当IPがなければ
                if (0 != m_TargetMACList.Count)
                {
                    int macCnt = managedClientList[clientCnt].MACInfo.Count;
                    for (cnt = 0; cnt < macCnt; cnt++)
                    {
                        // MACs are compared exactly, and targets are stored in lowercase. A
                        // database value with uppercase letters or another separator does not
                        // match.
                        if (m_TargetMACList.Exists(t => t.Equals(managedClientList[clientCnt].MACInfo[cnt])))
                        {
                            if (!m_clientList.Contains(managedClientList[clientCnt]))
                            {
                                m_clientList.Add(managedClientList[clientCnt]);
                            }

                            IsMatched = true;
                            break;
                        }
                    }

                    if (IsMatched)
                    {
                        ++clientCnt;
                        continue;
                    }
                }

                //端末名で判定、該当IPとMACがなければ
                if (0 != m_TargetNameList.Count)
                {
                    //名前と端末名
                    if (m_TargetNameList.Exists(t => t.Equals(managedClientList[clientCnt].DisplayName))
                        || m_TargetNameList.Exists(t => t.Equals(managedClientList[clientCnt].ComputerName)))
                    {

                        if (!m_clientList.Contains(managedClientList[clientCnt]))
                        {
                            m_clientList.Add(managedClientList[clientCnt]);
                        }

                        ++clientCnt;
                        continue;
                    }
                }
                
                //グループ名称で判定、該当IPとMACと端末名がなければ
                if (0 != m_TargetGroupNameList.Count)
                {
                    // Group targets are compared with the slash-trimmed FullPath, so a nested
                    // group needs its full path.
                    if (m_TargetGroupNameList.Exists(t => t.Equals(managedClientList[clientCnt].GroupName)))
                    {
                        if (!m_clientList.Contains(managedClientList[clientCnt]))
                        {
                            m_clientList.Add(managedClientList[clientCnt]);
                        }
                    }
                }

                ++clientCnt;
            }
        }
        /// <summary>
        /// 各クライアントにConnect
        /// </summary>
        public static void ConnectToClients(string logPath)
        {
            // Tests each selected client in order and sets its NetworkStatus from ConnectToClient.
            // Timestamps are logged before and after each test to show its duration. Afterwards,
            // each target IP still unmanaged is only pinged, and the result is kept in
            // m_PingClientList.
            int iCnt = 1;
            string strLog = null;

            foreach (var client in m_clientList)
            {
                WriteLog(logPath + @"/GetNetworkStatusWithClient.log", "The selected machine " + iCnt.ToString() + "\n");
                WriteLog(logPath + @"/GetNetworkStatusWithClient.log", "ComputerName: " + client.ComputerName + "\n");
                WriteLog(logPath + @"/GetNetworkStatusWithClient.log", "ClientID: " + client.ClientID.ToString() + "\n");
                WriteLog(logPath + @"/GetNetworkStatusWithClient.log", "IP: " + client.IPList + "\n");

                DateTime td = DateTime.Now;
                strLog = td.ToString("yyyy/MM/dd HH:mm:ss") + "\n";
                WriteLog(logPath + @"/GetNetworkStatusWithClient.log", strLog);
                if (ConnectToClient(client, logPath))
                {
                    client.NetworkStatus = NetworkState.OK;
                }
                else
                {
                    client.NetworkStatus = NetworkState.NG;
                }

                strLog = DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss") + "\n";
                WriteLog(logPath + @"/GetNetworkStatusWithClient.log", strLog);

                //クライアント情報をコンソールに出力
                strLog = string.Format(GetMessageString("MESSAGE_EXECUTED_CLIENT"), client.ComputerName, iCnt.ToString(), m_clientList.Count.ToString()); ;
                // One progress line per client, using the MESSAGE_EXECUTED_CLIENT format with the
                // name, position and total.
                Console.WriteLine(strLog);

                iCnt++;
            }

            if (m_UnmanagedIPList.Count == 0)
            {
                WriteLog(logPath + @"/GetNetworkStatusWithClient.log", "No need to check ping Unknown IP.\n");
                return;
            }
            else
            {
                 WriteLog(logPath + @"/GetNetworkStatusWithClient.log", "Check Unknown IP ping status.\n");
                iCnt = 1;
                // iCnt starts at 1 so it can be shown as the position; the list index is iCnt - 1.
                for (; iCnt <= m_UnmanagedIPList.Count; iCnt++)
                {
                    IPInfo ipinfo = new IPInfo(m_UnmanagedIPList[iCnt - 1], false, 0, 0, 0, false);
                    PingCheck(ipinfo, logPath);
                    string strComName = "Unknown(" + ipinfo.IPAddress + ")";
                    strLog = string.Format(GetMessageString("MESSAGE_EXECUTED_CLIENT"), strComName, iCnt.ToString(), m_UnmanagedIPList.Count.ToString()); ;
                    Console.WriteLine(strLog);
                    m_PingClientList.Add(ipinfo);

                }
            }
        }
        /// <summary>
        /// 必要な情報をレジストつから取得
        /// </summary>
        public static void GetInfoFromRegistry(string logPath)
        {
            // Reads the port.ini folder and the product settings from HKLM into static fields,
            // logging each value or its absence. A missing value leaves the field at its initial
            // value. DBSrvPassword is logged only when it is absent, never its content.
            string strLog = "";

            // PortiniDir
            RegistryKey tmpRoot = Registry.LocalMachine.OpenSubKey(MtftpdRootName,true);

            if (null == tmpRoot)
            {
                strLog = "OpenSubKey " + MtftpdRootName + " failed.\n";
                WriteLog(logPath + @"/GetNetworkStatusWithClient.log" , strLog);
            }
            else
            {
                // BASE_DIR is the folder GetPortInfoFromPortINI reads port.ini from. Without it,
                // no port overrides apply.
                Object temp = tmpRoot.GetValue("BASE_DIR");
                if (null != temp)
                {
                   m_PortiniDir = temp.ToString().TrimEnd('\0');
                   strLog = "Portini Folder ".PadRight(32) + " = " + m_PortiniDir + "\n";
                }
                else
                {
                    strLog = "Registry BASE_DIR does not exist.\n";
                }
                WriteLog(logPath + @"/GetNetworkStatusWithClient.log", strLog);
            }
            // DeploymentManager
            RegistryKey root = Registry.LocalMachine.OpenSubKey(DPMRootName,true);

            if (null == root)
            {
                strLog = "OpenSubKey " + DPMRootName + " does not exist.\n";
                WriteLog(logPath + @"/GetDPMServicesStatus.log", strLog);
                // Without the main key, neither the service list nor the database settings are
                // read, and the later steps each report their own failure.
                if (tmpRoot != null)
                {
                    tmpRoot.Close();
                }
                return;
            }

            // InstalledServices is logged to the services log because CheckDPMServiceStatus reads
            // it. The other values go to the network log.
            Object value = root.GetValue("InstalledServices");
            if (null != value)
            {
                m_InstalledServiceStr = value.ToString().TrimEnd('\0');
                strLog = "InstalledServices: " + m_InstalledServiceStr + "\n";
            }
            else
            {
                strLog = "Registry InstalledServices does not exist.\n";
            }
            WriteLog(logPath + @"/GetDPMServicesStatus.log", strLog);

            value = root.GetValue("ServerIpAddress");
            if (null != value)
            {
                m_ServerIPaddress = value.ToString().TrimEnd('\0');
                strLog = "ServerIpAddress".PadRight(32) + " = " + m_ServerIPaddress + "\n";
            }
            else
            {
                strLog = "Registry ServerIpAddress does not exist.\n";
            }
            WriteLog(logPath + @"/GetNetworkStatusWithClient.log", strLog);

            value = root.GetValue("DBSrvUsername");
            if (null != value)
            {
                m_DBUserName = value.ToString().TrimEnd('\0');
                strLog = "DBSrvUsername".PadRight(32) + " = " + m_DBUserName + "\n";
            }
            else
            {
                strLog = "Registry DBSrvUsername does not exist.\n";
            }
            WriteLog(logPath + @"/GetNetworkStatusWithClient.log", strLog);

            value = root.GetValue("DBSrvPassword");
            if (null != value)
            {
                m_DBPWD = value.ToString().TrimEnd('\0');
            }
            else
            {
                strLog = "Registry DBSrvPassword does not exist.\n";
                WriteLog(logPath + @"/GetNetworkStatusWithClient.log", strLog);
            }

            value = root.GetValue("HomeDir");
            if (null != value)
            {
                m_DBConvertDir = value.ToString().TrimEnd('\0');
                strLog = "dbconvert.exe Folder".PadRight(32) + " = " + m_DBConvertDir + "\n";
            }
            else
            {
                strLog = "Registry HomeDir does not exist.\n";
            }
            WriteLog(logPath + @"/GetNetworkStatusWithClient.log", strLog);

            //DB Informations
            value = root.GetValue("DBSrvIPAddress");
            if (null != value)
            {
                m_DBIP = value.ToString().TrimEnd('\0');
                strLog = "DBSrvIPAddress".PadRight(32) + " = " + m_DBIP + "\n";
            }
            else
            {
                strLog = "Registry DBSrvIPAddress does not exist.\n";
            }
            WriteLog(logPath + @"/GetNetworkStatusWithClient.log", strLog);
            
            value = root.GetValue("DBSrvRemoteInsName");
            if (null != value)
            {
                m_DBInstanseName = value.ToString().TrimEnd('\0');
                strLog = "DBSrvRemoteInsName".PadRight(32) + " = " + m_DBInstanseName + "\n";
            }
            else
            {
                strLog = "Registry DBSrvRemoteInsName does not exist.\n";
            }
            WriteLog(logPath + @"/GetNetworkStatusWithClient.log", strLog);

            value = root.GetValue("DBSrvRemoteFlag");
            if (null != value)
            {
                // Convert.ToInt32 takes the DWORD value directly. Out-of-range numbers are logged
                // and replaced, so a flag beyond POSTGRE falls back to LOCAL_SQLSERVER.
                m_DBRemoteFlag = Convert.ToInt32(value);
                if ((DBType.LOCAL_SQLSERVER > m_DBRemoteFlag)
                    || (DBType.POSTGRE < m_DBRemoteFlag))
                {
                    strLog = "(Invalid DBSrvRemoteFlag: " + m_DBRemoteFlag.ToString() + ")\n";
                    WriteLog(logPath + @"/GetNetworkStatusWithClient.log", strLog);
                    m_DBRemoteFlag = DBType.LOCAL_SQLSERVER;
                }
                strLog = "DBSrvRemoteFlag".PadRight(32) + " = " + m_DBRemoteFlag.ToString() + "\n";
            }
            else
            {
                strLog = "Registry DBSrvRemoteFlag does not exist.\n";
            }
            WriteLog(logPath + @"/GetNetworkStatusWithClient.log", strLog);

            value = root.GetValue("DBSrvWindowsAuthentication");
            if (null != value)
            {
                // Any value other than NO or YES falls back to YES.
                m_WinAuthen = Convert.ToInt32(value);
                if ((WinAuthentication.NO != m_WinAuthen)
                    && (WinAuthentication.YES != m_WinAuthen))
                {
                    strLog = "(invalid DBSrvWindowsAuthentication: " + m_WinAuthen.ToString() + ")\n";
                    WriteLog(logPath + @"/GetNetworkStatusWithClient.log", strLog);
                    m_WinAuthen = WinAuthentication.YES;
                }
                strLog = "DBSrvWindowsAuthentication".PadRight(32) + " = " + m_WinAuthen.ToString() + "\n";
            }
            else
            {
                strLog = "Registry DBSrvWindowsAuthentication does not exist.\n";
            }
            WriteLog(logPath + @"/GetNetworkStatusWithClient.log", strLog);

            if (tmpRoot != null)
            {
                tmpRoot.Close();
            }
            root.Close();
        }

        public static bool IsIPFormat(string ipStr)
        {
            string ipAddr = @"^[0-9]{1,3}.[0-9]{1,3}.[0-9]{1,3}.[0-9]{1,3}$";
            if (Regex.IsMatch(ipStr, ipAddr))
            {
                string[] tempArray = ipStr.Split('.');
                if ((tempArray.Length - 1) == 3)
                {
                    for (int i = 0; i < tempArray.Length; i++)
                    {
                        if (Convert.ToInt32(tempArray[i]) > 255)
                        {
                            return false;
                        }
                    }
                    return true;
                }
                else
                {
                    return false;
                }
            }
            else
            {
                return false;
            }
        }

        public static void PingCheck(IPInfo ipInfo, string logPath)
        {
            // Sends one ICMP echo with the connect timeout converted to milliseconds, so 3 seconds
            // becomes 3000. Success stores OK and the round-trip time. Any other status, or an
            // exception such as a malformed address, stores NG. Every result is logged.
            Ping pPing = new Ping();
            string strTmp = null;

            try
            {
                PingReply prm = pPing.Send(ipInfo.IPAddress, m_ConnectTimeout * 1000);
                    
                if (prm.Status == IPStatus.Success)
                {
                    ipInfo.PingStatus = NetworkState.OK;
                    ipInfo.ReplyTime = prm.RoundtripTime;
                    strTmp = "Ping " + ipInfo.IPAddress + " OK\n";
                }
                else
                {
                    ipInfo.PingStatus = NetworkState.NG;
                    strTmp = "Ping " + ipInfo.IPAddress + " NG (" + prm.Status.ToString() + ")\n";
                }
            }
            catch (Exception ex)
            {
                ipInfo.PingStatus = NetworkState.NG;
                strTmp = "Ping " + ipInfo.IPAddress + " NG (" + ex.Message + ")\n";
            }

            pPing.Dispose();
            WriteLog(logPath + @"/GetNetworkStatusWithClient.log", strTmp);
        }
        
        /// <summary>
        /// DBのパスワードを暗号化する
        /// </summary>
        public static bool ConvertDBPWD(string logPath)
        {
 
            // Runs dbconvert.exe from the HomeDir folder with the registry password and replaces
            // m_DBPWD with its output. Double quotes in the password are escaped, so a"b becomes
            // a\"b and the argument stays one quoted value. A non-zero exit empties m_DBPWD and
            // returns false, and ConnectToDB then gives up.
            if (string.IsNullOrEmpty(m_DBConvertDir))
            {
                WriteLog(logPath + @"/GetNetworkStatusWithClient.log", "Cannot find dbconvert.exe folder to convert DB password.\n");
                return false;
            }
 
            string dbconvertpath = Path.Combine(m_DBConvertDir, "dbconvert.exe");
            if (string.IsNullOrEmpty(dbconvertpath) || !File.Exists(dbconvertpath))
            {       
                WriteLog(logPath + @"/GetNetworkStatusWithClient.log", "Cannot find dbconvert.exe to convert DB password.\n");
                return false;
            }

            string arg = "-d PASSWORDREG=\"" + m_DBPWD.Replace("\"", "\\\"") + "\"";
            string redirectStandard = "";
            // The tool's joined standard output becomes the password used in the connection
            // string.
            if (0 != ExcuteCommandWithParam(dbconvertpath, arg, ref redirectStandard))
            {
                WriteLog(logPath + @"/GetNetworkStatusWithClient.log", "dbconvert.exe convert passwd faild.(" + redirectStandard + ")\n");
                m_DBPWD = "";
                return false;
            }

            m_DBPWD = redirectStandard;
            return true;
        }
        //DBに接続
        /// <summary>
        /// ODBC接続。問題なければ、m_ConnectDBFlagにConnectionResult.OKを設定する。
        /// </summary>
        public static void ConnectToDB(string logPath)
        {
            // Builds an ODBC connection string for the DPM data source from the registry settings,
            // opens m_odbcCon and sets m_ConnectDBFlag. A local SQL Server with Windows
            // authentication uses the data source name alone. Local SQL authentication or a remote
            // SQL Server adds server\instance, m_RemoteSQLPort and credentials. Any other flag is
            // treated as PostgreSQL with m_PostgrePort.
            string conn = null;

            if ((DBType.LOCAL_SQLSERVER == m_DBRemoteFlag)
                && (WinAuthentication.YES == m_WinAuthen))
            {
                // With only the data source named, access depends on the ODBC data source settings
                // and the account the process runs under.
                conn = "DSN=DPM";
                m_PostgreSQLFlag = false;
            }
            else if (((DBType.LOCAL_SQLSERVER == m_DBRemoteFlag)
                    && (WinAuthentication.NO == m_WinAuthen))
                    || (DBType.REMOTE_SQLSERVER == m_DBRemoteFlag))
            {
                m_PostgreSQLFlag = false;
                // A missing registry value returns early without changing m_ConnectDBFlag or
                // recording DB_ACCESS, so the flag stays FailedToConnectDB.
                if (string.IsNullOrEmpty(m_DBIP))
                {
                    WriteLog(logPath + @"/GetNetworkStatusWithClient.log", "Connect to DB failed, because the DBSrvIPAddress registry is not exist.\n");
                    return;
                }
                if (string.IsNullOrEmpty(m_DBInstanseName))
                {
                    WriteLog(logPath + @"/GetNetworkStatusWithClient.log", "Connect to DB failed, because the DBSrvRemoteInsName registry is not exist.\n");
                    return;
                }
                if (string.IsNullOrEmpty(m_DBUserName))
                {
                    WriteLog(logPath + @"/GetNetworkStatusWithClient.log", "Connect to DB failed, because the DBSrvUserName registry is not exist.\n");
                    return;
                }
                if (string.IsNullOrEmpty(m_DBPWD))
                {
                    WriteLog(logPath + @"/GetNetworkStatusWithClient.log", "Connect to DB failed, because the DBSrvPassword registry is not exist.\n");
                    return;
                }

                //パスワードを暗号処理する
                if (!ConvertDBPWD(logPath))
                {
                    WriteLog(logPath + @"/GetNetworkStatusWithClient.log", "Connect to DB failed, because ConvertDBPWD failed.\n");
                    return;
                }

                //指定IP OR 指定Instanseに接続する
                conn = string.Format("DSN=DPM;Server={0}\\{1};Port={2};UID={3};PWD={4}{5}{6};", m_DBIP, m_DBInstanseName, m_RemoteSQLPort.ToString(), m_DBUserName, "{", m_DBPWD, "}");
            }
            else
            {
                // PostgreSQL needs no instance name, so only the address, user name and password
                // are required.
                m_PostgreSQLFlag = true;
                if (string.IsNullOrEmpty(m_DBIP))
                {
                    WriteLog(logPath + @"/GetNetworkStatusWithClient.log", "Connect to DB failed, because the DBSrvIPAddress registry is not exist.\n");
                    return;
                }
                if (string.IsNullOrEmpty(m_DBUserName))
                {
                    WriteLog(logPath + @"/GetNetworkStatusWithClient.log", "Connect to DB failed, because the DBSrvUserName registry is not exist.\n");
                    return;
                }
                if (string.IsNullOrEmpty(m_DBPWD))
                {
                    WriteLog(logPath + @"/GetNetworkStatusWithClient.log", "Connect to DB failed, because the DBSrvPassword registry is not exist.\n");
                    return;
                }

                //パスワードを暗号処理する
                if (!ConvertDBPWD(logPath))
                {
                    WriteLog(logPath + @"/GetNetworkStatusWithClient.log", "Connect to DB failed, because ConvertDBPWD failed.\n");
                    return;
                }

                //指定IP OR デフォルトポート接続
                conn = string.Format("DSN=DPM;Server={0};Port={1};UID={2};PWD={3}{4}{5};", m_DBIP, m_PostgrePort.ToString(), m_DBUserName, "{", m_DBPWD, "}");
            }
            
            //DBに接続する
            try
            {
                // The password is wrapped in braces so that characters such as ";" inside it do
                // not split the ODBC string, for example PWD={a;b}. A failed Open is logged and
                // leaves the flag as failed.
                m_odbcCon.ConnectionString = conn;
                m_odbcCon.Open();
                m_ConnectDBFlag = ConnectionResult.OK;
                WriteLog(logPath + @"/GetNetworkStatusWithClient.log", "Connect to DB successfully.\n");
            }
            catch (Exception ex)
            {
                WriteLog(logPath + @"/GetNetworkStatusWithClient.log", "Connect to DB failed.(" + ex.Message + ")\n");
                m_ConnectDBFlag = ConnectionResult.FailedToConnectDB;
            }

            // DB_ACCESS is recorded after every real connect attempt, successful or not, so from
            // here the database section also appears in a cancelled report.
            m_ExcutedStepsFlag = ExcutedSteps.DB_ACCESS;
        }
        /// <summary>
        /// 指定した時間内に、通信接続ができるか判断する。
        /// </summary>
        /// <param name="socket">TCP/IPのSocket</param>
        /// <param name="remoteEndPoint">サーバのIP/ポート情報</param>
        /// <param name="timeout">タイムアウト</param>
        /// <returns>返回值</returns>
        public static  bool ConnectWithTimeout(Socket socket, IPEndPoint remoteEndPoint, int timeout, string logPath)
        {
            try
            {
                // Starts an asynchronous connect and waits up to timeout seconds for
                // CallBackMethod to signal the shared event. The event is reset first, clearing
                // any signal left from an earlier attempt. A timeout logs, closes the socket and
                // returns false. An exception from BeginConnect, or from EndConnect when the
                // connect failed, returns false and leaves closing the socket to the caller.
                TimeoutObject.Reset();
                IAsyncResult ar = socket.BeginConnect(remoteEndPoint, new AsyncCallback(CallBackMethod), socket); 

                if (TimeoutObject.WaitOne(timeout * 1000, true))    
                {
                    socket.EndConnect(ar);
                    return true;
                }
                else
                {
                    string strLogInfo_temp = "Connect timeout(" + timeout.ToString() + "s).\n";
                    WriteLog(logPath + @"/GetNetworkStatusWithClient.log", strLogInfo_temp);
                    socket.Close();
                    return false;
                }
            }
            catch (Exception ex)
            {
                string strLogInfo_temp = "Failed to connect.(error: " + ex.Message + ")\n";
                WriteLog(logPath + @"/GetNetworkStatusWithClient.log", strLogInfo_temp);
                return false;
            }
        }
        /// <summary>
        /// 接続処理の完了を通知する
        /// </summary>
        /// <param name="asyncresult"></param>
        private static void CallBackMethod(IAsyncResult asyncresult)
        {
            // Runs on a thread-pool thread when the connect attempt finishes, whether it succeeded
            // or failed. It only signals the waiting thread.
            TimeoutObject.Set();
            return;
         
        }
        /// <summary>
        /// 各クライアントにConnect
        /// </summary>
        /// <param name="client">クライアント情報</param>
        /// <param name="logPath">ログファイルパス</param>
        public static bool ConnectToClient(ClientInfo client, string logPath)
        {
            // First pings the client's IPs in order until one answers; these results are used only
            // in the report. Then, for each IP, it connects from m_ServerIPaddress to
            // m_ShutdownRebootPort and sends one ENQ structure. Each stage is retried up to
            // m_RetryCount extra times, with m_RetryInterval seconds between tries. The first IP
            // that both connects and sends returns true; if every IP fails, the result is false.
            string strLog;
            int i, retryCount;
            byte[] sndBuf;
            Socket socket = null;
            DPMClientENQ enqOrder = new DPMClientENQ();
            for (i = 0; i < client.IPInfo.Count; i++)
            {
                PingCheck(client.IPInfo[i], logPath);
                if (NetworkState.OK == client.IPInfo[i].PingStatus)
                {
                    break;
                }
            }

            for (int cnt = 0; cnt < client.IPInfo.Count; cnt++)
            {
                retryCount = 0;
                // With m_RetryCount 2, the loop allows attempts 0, 1 and 2. A success on attempt 2
                // stores ConnectRetryCnt 2, and there is no sleep after the last failure.
                while (retryCount <= m_RetryCount)
                {
                    try
                    {
                        // サーバーIP
                        IPEndPoint iep;
                        // An empty ServerIpAddress binds to any local address. A malformed one
                        // makes Parse throw, which counts as one failed attempt.
                        if (string.IsNullOrEmpty(m_ServerIPaddress))
                        { 
                            iep = new IPEndPoint(IPAddress.Any, 0);
                        }
                        else
                        {
                            iep = new IPEndPoint(IPAddress.Parse(m_ServerIPaddress), 0);
                        }

                        // A new socket for each attempt, bound to the server address with port 0
                        // so the system chooses the local port.
                        socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
                        // SendTimeout is set in milliseconds, so the seconds setting is multiplied
                        // by 1000.
                        socket.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.SendTimeout, m_SendTimeout * 1000);
                        socket.Bind(iep);
                        
                        // クライアントIP
                        IPEndPoint rep = new IPEndPoint(IPAddress.Parse(client.IPInfo[cnt].IPAddress), m_ShutdownRebootPort);
                        strLog = "Connect to " + client.IPInfo[cnt].IPAddress + " retry: " + retryCount + "\n";
                        WriteLog(logPath + @"/GetNetworkStatusWithClient.log", strLog);

                        if (ConnectWithTimeout(socket, rep, m_ConnectTimeout, logPath))
                        {
                            client.IPInfo[cnt].ConnectRetryCnt = retryCount;
                            strLog = "Connect successfully.\n";
                            WriteLog(logPath + @"/GetNetworkStatusWithClient.log", strLog);
                            break;
                        }
                        else
                        {
                            // A timeout or failed connect counts as one attempt. The socket is
                            // closed before waiting, so the next attempt uses a new one.
                            retryCount++;
                            if (null != socket)
                            {
                                socket.Close();
                            }

                            if (retryCount <= m_RetryCount)
                            {
                                System.Threading.Thread.Sleep(m_RetryInterval * 1000);
                            }
                        }
                    }
                    catch (System.Net.Sockets.SocketException ex)
                    {
                        strLog = "Connect failed( " + ex.ErrorCode.ToString() + ":" + ex.Message + " )\n";
                        WriteLog(logPath + @"/GetNetworkStatusWithClient.log", strLog);

                        retryCount++;
                        if (null != socket)
                        {
                            socket.Close();
                        }

                        if (retryCount <= m_RetryCount)
                        {
                            System.Threading.Thread.Sleep(m_RetryInterval * 1000);
                        }
                    }
                    catch (Exception ex)
                    {
                        strLog = "Connect failed( " + ex.Message + " )\n";
                        WriteLog(logPath + @"/GetNetworkStatusWithClient.log", strLog);

                        retryCount++;
                        if (null != socket)
                        {
                            socket.Close();
                        }

                        if (retryCount <= m_RetryCount)
                        {
                            System.Threading.Thread.Sleep(m_RetryInterval * 1000);
                        }
                    }
                }
                
                // retryCount exceeds m_RetryCount only when every attempt failed. The IP is then
                // marked as failed and the next IP is tried.
                if (retryCount > m_RetryCount)
                {
                    WriteLog(logPath + @"/GetNetworkStatusWithClient.log", "Connect retry timeout.\n");
                    client.IPInfo[cnt].NetworkStatus = false;
                    continue;
                }
                
                retryCount = 0;
                // The ENQ message carries only the event flag constant, with a zero count and zero
                // message flag.
                enqOrder.dwEventFlg = DPMDefaultNetworkSettingInfo.EventID_ENQ;
                enqOrder.dwCount = 0;
                enqOrder.dwMsgFlg = 0;

                sndBuf = Struct2Bytes<DPMClientENQ>(enqOrder);
                // Send retries reuse the connected socket, so only the send is repeated, not the
                // connect.
                while (retryCount <= m_RetryCount)
                {
                    try
                    {
                        strLog = "Send to " + client.IPInfo[cnt].IPAddress + " retry: " + retryCount + "\n";
                        WriteLog(logPath + @"/GetNetworkStatusWithClient.log", strLog);
                        // Sends on the socket left connected by the successful attempt. A
                        // successful send marks the IP as reachable and records how many send
                        // retries it took.
                        socket.Send(sndBuf, sndBuf.Length, SocketFlags.None);
                        client.IPInfo[cnt].SendRetryCnt = retryCount;
                        client.IPInfo[cnt].NetworkStatus = true;
                        WriteLog(logPath + @"/GetNetworkStatusWithClient.log", "Send successfully.\n");
                        break;
                    }
                    catch (System.Net.Sockets.SocketException ex)
                    {
                        strLog = "Send failed( " + ex.ErrorCode.ToString() + ":" + ex.Message + " )\n";
                        WriteLog(logPath + @"/GetNetworkStatusWithClient.log", strLog);
                     
                        retryCount++;
                        if (retryCount <= m_RetryCount)
                        {
                            System.Threading.Thread.Sleep(m_RetryInterval * 1000);
                        }
                    }
                    catch (Exception ex)
                    {
                        strLog = "Send failed( " + ex.ToString() + " )\n";
                        WriteLog(logPath + @"/GetNetworkStatusWithClient.log", strLog);
                        
                        retryCount++;
                        if (retryCount <= m_RetryCount)
                        {
                            System.Threading.Thread.Sleep(m_RetryInterval * 1000);
                        }

                    }
                }

                if (retryCount > m_RetryCount)
                {
                    WriteLog(logPath + @"/GetNetworkStatusWithClient.log", "Send retry timeout.\n");
                    client.IPInfo[cnt].NetworkStatus = false;
                    if (null != socket)
                    {
                        socket.Close();
                    }
                    continue;
                }

                // Closes the socket before returning success; the remaining IPs are not tested
                // once one works.
                if (null != socket)
                {
                    socket.Close();
                }
                return true;
            }

            // Reached after every IP has failed; any remaining socket is closed here as well.
            if (null != socket)
            {
                socket.Close();
            }
            return false;
        }
        /// <summary>
        /// 構造体をバイト列に変換
        /// </summary>
        /// <param name="obj">構造体</param>
        /// <returns>バイト配列</returns>
        public static byte[] Struct2Bytes<T>(T obj)
        {
            // Sizes the array with Marshal.SizeOf, which gives the unmanaged layout of T including
            // any marshalling attributes, then copies the structure into the array's memory with
            // StructureToPtr. ConnectToClient sends these bytes unchanged.
            byte[] bytes = new byte[System.Runtime.InteropServices.Marshal.SizeOf(obj)];
            System.Runtime.InteropServices.GCHandle handle = System.Runtime.InteropServices.GCHandle.Alloc(bytes, System.Runtime.InteropServices.GCHandleType.Pinned);
            try
            {
                IntPtr structPointer = handle.AddrOfPinnedObject();
                System.Runtime.InteropServices.Marshal.StructureToPtr(obj, structPointer, false);
            }
            finally
            {
                handle.Free();
            }
            return bytes;
        }
    }
}
