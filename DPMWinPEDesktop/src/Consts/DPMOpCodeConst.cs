/*
 * The names DPMBrcomc and MainForm use for opcodes, operation types and operation-info values,
 * joined to the values DPMBrcomcConst and DPMBootNicConst already hold. Every member is an alias of
 * one of those constants, so the wire values are set in one place only.
 *   Brcomc_Opcode  - the opcodes DPMBrcomc puts on and reads from the wire (ushort).
 *   OperationConst - CompressionType and Command values of DPMPacket_Operation_Info.
 *   OpCode         - what MainForm compares with the opcode DPMBrcomc returns.
 *   OperationType  - the BootNic operation byte (DPMBootNic.Run's return value).
 */
namespace DPMWinPEDesktop.Consts
{
    public static class Brcomc_Opcode
    {
        public const ushort OPCODE_ERROR = DPMBrcomcConst.OPCODE_ERROR;
        public const ushort OPCODE_ABORT = DPMBrcomcConst.OPCODE_CANCEL;
        public const ushort OPCODE_CMDENQ = DPMBrcomcConst.OPCODE_CMDENQ;
        public const ushort OPCODE_OPINFO = DPMBrcomcConst.OPCODE_OPINFO;
        public const ushort OPCODE_BKRDYENQ = DPMBrcomcConst.OPCODE_BKREQ;
        public const ushort OPCODE_BKRDY = DPMBrcomcConst.OPCODE_BKRDY;
        public const ushort OPCODE_RESTORERDYENQ = DPMBrcomcConst.OPCODE_BKRES_UNI_RSTR_RDY;
        public const ushort OPCODE_DTDONE = DPMBrcomcConst.OPCODE_DTDONE;
        public const ushort OPCODE_DTDACK = DPMBrcomcConst.OPCODE_DTDACK;
        public const ushort OPCODE_PROGRESS_Type3 = DPMBrcomcConst.OPCODE_BKRES_PROGRESS;
        public const ushort OPCODE_PROGRESS_ACK_Type3 = DPMBrcomcConst.OPCODE_BKRES_PROGRESSACK;
        public const ushort OPCODE_BKRES_CIFS_RSTR_DTDONE_Type3 = DPMBrcomcConst.OPCODE_BKRES_UNI_RSTR_DTDONEPE;
        public const ushort OPCODE_BKRES_CIFS_RSTR_DTDACKEPE_Type3 = DPMBrcomcConst.OPCODE_BKRES_UNI_RSTR_DTDACKEPE;
    }

    public static class OperationConst
    {
        public const byte COMPRESS = DPMBrcomcConst.BKRES_PACKET_OPINFO_COMPRESS;
        public const byte UNCOMPRESS = DPMBrcomcConst.BKRES_PACKET_OPINFO_UNCOMPRESS;
        public const ushort Backup = DPMBrcomcConst.COMMAND_BACKUP_MP;
        // The WinPE client restores over the unicast port (its ready and data-done opcodes are the
        // BKRES_UNI_RSTR ones), so its restore command is the unicast one.
        public const ushort Restore = DPMBrcomcConst.COMMAND_UNICAST_RESTORE_MP;
    }

    /// <summary>
    /// The opcode GetOperationInfo and SendProgress return, named after what MainForm does next.
    /// </summary>
    public static class OpCode
    {
        // SendProgress and SendProgressToServer return 0 when no answer came.
        public const ushort NORMAL = DPMBrcomcConst.OPCODE_NONE;
        public const ushort FAILED = DPMBrcomcConst.OPCODE_NONE;
        // A backup's operation info ends with BKRDY; a restore's with OPINFO (no reply follows
        // its ready packet).
        public const ushort START = DPMBrcomcConst.OPCODE_BKRDY;
        public const ushort RESTART = DPMBrcomcConst.OPCODE_OPINFO;
        public const ushort CANCEL = Brcomc_Opcode.OPCODE_ABORT;
        public const ushort ERROR = Brcomc_Opcode.OPCODE_ERROR;
        // Answers to DTDONE at 100%: the next disk may start (backup DTDACK, restore DTDACKEPE).
        public const ushort NEXT = Brcomc_Opcode.OPCODE_DTDACK;
        public const ushort UPDATE = Brcomc_Opcode.OPCODE_BKRES_CIFS_RSTR_DTDACKEPE_Type3;
        // Answer to a progress report.
        public const ushort ALLDONE = Brcomc_Opcode.OPCODE_PROGRESS_ACK_Type3;
    }

    public static class OperationType
    {
        public const byte Null = DPMBootNicConst.SNR_NONE;
        public const byte DISKPROBE = DPMBootNicConst.SNR_PROBE;
        public const byte BACKUP = DPMBootNicConst.SNR_BACKUP;
        public const byte RESTORE = DPMBootNicConst.SNR_RESTORE;
        // DPMBootNic.Run returns 255 when it could not reach the server.
        public const byte CANCEL = DPMBootNicConst.BOOTNIC_ERROR;
    }
}
