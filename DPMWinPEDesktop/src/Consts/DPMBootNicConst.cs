/*
 * Codes and timing values for the BootNic exchange: server operation modes 0 to 3, error code 255,
 * a connect timeout and a sleep time of 2000. The opcodes are uint to match
 * DPMPacket_BootNic.Opcode.
 */
namespace DPMWinPEDesktop.Consts
{
    public static class DPMBootNicConst
    {
        //Server return operation mode type
        public const byte SNR_NONE = 0;
        public const byte SNR_PROBE = 1;
        public const byte SNR_BACKUP = 2;
        public const byte SNR_RESTORE = 3;
                
        //Server error
        public const byte BOOTNIC_ERROR = 255;
        
        //Timeout when connecting with "BootNic server"
        public const int BOOTNIC_CONNECT_TIMEOUT = 10;

        public const int CONNECT_SLEEP_TIME = 1000 * 2;

        //Operation code 
        public static uint OPCODE_BOOTNIC_TRY = 3;
        public static uint OPCODE_BOOTNIC_ACK = 4;
        public static uint OPCODE_BOOTNIC_NACK = 5;
    }
}
