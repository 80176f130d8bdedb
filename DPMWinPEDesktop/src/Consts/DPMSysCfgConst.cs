/*
 * Holds the numeric error codes, server port numbers and registry value names that the client
 * shares across its code. The error codes fall into two ranges: communication codes run from 0x1
 * to 0x16, and main-window codes start at 0x1000001, so a code's value alone shows which group it
 * belongs to. DPMPortInfo and DPMDefaultPortInfo each hold their own copy of the backup/restore
 * port 26501 and the boot NIC port 26502. DPMRegeditConst holds only names, never values. Every
 * member is a static field, not a const, so code that assigns one at run time changes it for every
 * later reader.
 */
using System.Linq;

namespace DPMWinPEDesktop.Consts
{
    /// <summary>
    /// Codes are unsigned 32-bit values. Any code at or above 0x1000000 is in the main-window
    /// range, and any code below it is in the communication range. For example, MAIN_FORM_ERRNO_2
    /// is 0x1000002, which is 16777218 in decimal, while BRCOMC_ERRNO_16 is 0x16, which is 22.
    /// </summary>
    public class DPMErrNoConst
    {
        /// <summary>
        /// All members are static, so an instance made here carries no state and is not needed to
        /// read any code.
        /// </summary>
        public DPMErrNoConst()
        {

        }
        #region V8.0
        /// <summary>
        ///ConnectServer Error
        /// </summary>
        public static uint BRCOMC_ERRNO_1 = 0x00001;
        /// <summary>
        ///Socket Error
        /// </summary>
        public static uint BRCOMC_ERRNO_2 = 0x00002; 

        /// <summary>
        ///dp_brcomc_SendPckt function Parameter Error
        /// </summary>
        public static uint BRCOMC_ERRNO_3 = 0x00003;

        /// <summary>
        ///There is no response from the server
        /// </summary>
        public static uint BRCOMC_ERRNO_4 = 0x00004;

        /// <summary>
        /// Data destruction occurs, such as CRC
        /// </summary>
        public static uint BRCOMC_ERRNO_5 = 0x00005; 

        /// <summary>
        ///BINARY information encoding error
        /// </summary>
        public static uint BRCOMC_ERRNO_6 = 0x00006; 

        /// <summary>
        ///XML CODE encoding error
        /// </summary>
        public static uint BRCOMC_ERRNO_7 = 0x00007;

        /// <summary>
        ///API error at the WINDOWS layer
        /// </summary>
        public static uint BRCOMC_ERRNO_8 = 0x00008;

        /// <summary>
        ///The sending data is incomplete
        /// </summary>
        public static uint BRCOMC_ERRNO_9 = 0x00009;

        /// <summary>
        ///The received data may be incomplete
        /// </summary>
        public static uint BRCOMC_ERRNO_A = 0x0000A;

        /// <summary>
        /// The received data may be incomplete
        /// </summary>
        public static uint BRCOMC_ERRNO_B = 0x0000B;

        /// <summary>
        ///XML Low-level error
        /// </summary>
        public static uint BRCOMC_ERRNO_C = 0x0000C;

        /// <summary>
        ///there is no bootable partition，ACP module
        /// </summary>
        public static uint BRCOMC_ERRNO_D = 0x0000D;

        /// <summary>
        ///there is no bootable partition in the target OS，module DiskParam
        /// </summary>
        public static uint BRCOMC_ERRNO_E = 0x0000E;

        /// <summary>
        /// Connection is disconnected
        /// </summary>
        public static uint BRCOMC_ERRNO_F = 0x0000F;

        /// <summary>
        ///There is not enough memory
        /// </summary>
        public static uint BRCOMC_ERRNO_10 = 0x00010;

        /// <summary>
        /// BootMgr Cannot find valid path for OS starting，，BRDPMBOOTMGR module
        /// </summary>
        public static uint BRCOMC_ERRNO_11 = 0x00011;

        /// <summary>
        /// BootMgr Cannot find valid parameters for OS starting，，BRDPMBOOTMGR module
        /// </summary>
        public static uint BRCOMC_ERRNO_12 = 0x00012;

        /// <summary>
        /// user can not find valid parameters for login，，BRDPMAUTH module
        /// </summary>
        public static uint BRCOMC_ERRNO_13 = 0x00013;

        /// <summary>
        /// user can not find valid parameters for logout，，BRDPMAUTH module
        /// </summary>
        public static uint BRCOMC_ERRNO_14 = 0x00014;
       
        /// <summary>
        /// BootMng in Server：there is no bootable partition in the target OS，，BRDPMBOOTMGR module
        /// </summary>
        public static uint BRCOMC_ERRNO_15 = 0x00015;

        /// <summary>
        /// client displays the Error Code that, Description of Error the received from the server
        /// </summary>
        public static uint BRCOMC_ERRNO_16 = 0x00016;
        #endregion

        #region V8.0
        /// <summary>
        /// need login
        /// </summary>
        public static uint MAIN_FORM_ERRNO_1 = 0x1000001;

        /// <summary>
        /// cann't connect server
        /// </summary>
        public static uint MAIN_FORM_ERRNO_2 = 0x1000002;

        /// <summary>
        /// falis to read information of the ACP module
        /// </summary>
        public static uint MAIN_FORM_ERRNO_3 = 0x1000003;

        /// <summary>
        /// Failed to get configuration information of the local Client 
        /// </summary>
        public static uint MAIN_FORM_ERRNO_4 = 0x1000004;

        /// <summary>
        /// The FMAIN thread of the local client is in a response delay state 
        /// </summary>
        public static uint MAIN_FORM_ERRNO_5 = 0x1000005;

        /// <summary>
        /// System abnormal shutdown. please try again later。
        /// </summary>
        public static uint MAIN_FORM_ERRNO_6 = 0x1000006;

        /// <summary>
        /// There is not enough memory. the system has been closed abnormally
        /// </summary>
        public static uint MAIN_FORM_ERRNO_7 = 0x1000007;

        /// <summary>
        /// The BR client user cannot log on to the WINDOWS
        /// </summary>
        public static uint MAIN_FORM_ERRNO_8 = 0x1000008;
        #endregion
    }

    /// <summary>
    /// Holds the port numbers used for the boot NIC and for backup/restore.
    /// </summary>
    public class DPMPortInfo
    {
        /// <summary>
        /// Has no effect, because the ports below are static and are read through the class name.
        /// </summary>
        public DPMPortInfo()
        {
        }

        /// <summary>
        /// Starts equal to DPMDefaultPortInfo.BOOTNICPort, but it is a separate field: assigning
        /// either one leaves the other at 26502.
        /// </summary>
        public static int BOOTNICPort = 26502;
        /// <summary>
        /// Starts at 26501, the same value as DPMDefaultPortInfo.BackupRestoreUnicastPort, but it
        /// is not linked to it.
        /// </summary>
        public static int BKRESPort = 26501;
    }

    /// <summary>
    /// Groups the starting port numbers. Only FTUnicastPort has no counterpart in DPMPortInfo.
    /// </summary>
    public class DPMDefaultPortInfo
    {
        /// <summary>
        /// Creates an instance with no state of its own; the ports are reached through the class
        /// name.
        /// </summary>
        public DPMDefaultPortInfo()
        {
        }

        /// <summary>
        /// Default port 26501
        /// </summary>
        public static int BackupRestoreUnicastPort = 26501;

        /// <summary>
        /// In the IOS Backup/Recovery,the use BOOT NIC Default port 26502
        /// </summary>
        public static int BOOTNICPort = 26502;

        /// <summary>
        /// FileTransferr Unicast Target port 26508
        /// </summary>
        public static int FTUnicastPort = 26508;
    }

    /// <summary>
    /// Holds the names of the registry key and its values. The values read or written under these
    /// names are not held in this class.
    /// </summary>
    public class DPMRegeditConst
    {
        /// <summary>
        /// Has no effect, because every name here is static.
        /// </summary>
        public DPMRegeditConst()
        {

        }

        /// <summary>
        /// BR Client registry root key。
        /// </summary>
        public static string RootName = @"SOFTWARE\\CALTETIX\\DPMTOOLS\\Parameters";

        /// <summary>
        /// RegeditParameterName ip name
        /// </summary>
        public static string SERVERIPNAME = "ServerIPAddress";

        /// <summary>
        /// MACLIST MAC name list
        /// </summary>
        public static string MACLIST = "MACLIST";

        /// <summary>
        /// communication mac name
        /// </summary>
        public static string CommunicationMAC = "CommunicationMAC";

        /// <summary>
        /// Names the registry value for the boot NIC port. The field name matches
        /// DPMPortInfo.BOOTNICPort, whose starting value is 26502.
        /// </summary>
        public static string BOOTNICPortNumber = "BOOTNICPortNumber";

        /// <summary>
        /// Primary mac name
        /// </summary>
        public static string PrimaryMAC = "PrimaryMAC";

        /// <summary>
        /// FileTransferr Unicast Target port name
        /// </summary>
        public static string FTUnicastNumber = "FTUnicastNumber";

        /// <summary>
        /// Names the registry value for the backup/restore port. The field name matches
        /// DPMPortInfo.BKRESPort, whose starting value is 26501.
        /// </summary>
        public static string BKRESPortNumber = "BKRESPortNumber";
    }
}
