/*
 * Holds the imaging protocol's constant values: operation codes, compression flags, command codes,
 * fixed packet and field sizes, byte offsets inside error packets, and the connection retry
 * policy. Every member is a compile-time constant, so C# copies the values into callers such as
 * DPMBootNic.Run and nothing here holds state.
 */
#region cover

using System;

using DPMWinPEDesktop.Models;
using DPMWinPEDesktop.Utils;

#endregion

namespace DPMWinPEDesktop.Consts
{
    public static class DPMBrcomcConst
    {
        //
        // Operation code
        //
        public const UInt16 OPCODE_NONE = 0x00;  // No opcode
        public const UInt16 OPCODE_ERROR = 0x01;  // Occur an error
        public const UInt16 OPCODE_CANCEL = 0x02;  // Cancel the job
        public const UInt16 OPCODE_CMDENQ = 0x03;  // Command enquiry
        public const UInt16 OPCODE_OPINFO = 0x04;  // Operation information(backup/restore/uni-restore common resource V2.0.0.0+)
        public const UInt16 OPCODE_BKREQ = 0x05; // Backup for receiving backup request
        public const UInt16 OPCODE_BKRDY = 0x06; // Backup for notifying backup ready(OPCODE_DTSTR in DP 1.0)
        public const UInt16 OPCODE_RTRDY = 0x07; // Backup for notifying retry ready
        public const UInt16 OPCODE_DTDONE = 0x10; // Backup for notifying datetime info
        public const UInt16 OPCODE_DTDACK = 0x11; // Backup for notifying date done
        public const UInt16 OPCODE_BKRES_UNI_RSTR_RDY = 0x13; // Restore for notifying restore ready(OPCODE_RESTRRDY in DP 1.0)
        public const UInt16 OPCODE_BKRES_PROGRESS = 0x20; // Backup/Restore for progress information(V1.5.0.0+)
        public const UInt16 OPCODE_BKRES_PROGRESSACK = 0x21; // Backup/Restore for response(client) to progress information(V1.5.0.0+)
        public const UInt16 OPCODE_BKRES_UNI_RSTR_DTDONEPE = 0x22; // Restore for notifying pre-error(V2.0.0.0+)
        public const UInt16 OPCODE_BKRES_UNI_RSTR_DTDACKEPE = 0x23; // Restore for response(client) to pre-error information(V2.0.0.0+)


        /// <summary>
        /// These bool flags express the compress choice within the program, and
        /// BKRES_PACKET_OPINFO_COMPRESS and BKRES_PACKET_OPINFO_UNCOMPRESS below are their byte
        /// counterparts, 0x01 and 0x00.
        /// </summary>
        public const bool OPCODE_BKRES_COMPRESS = true;	// Compress image file
        public const bool OPCODE_BKRES_UNCOMPRESS = false; // Not compress image file

        //
        // Type for operation information
        //
        public const byte BKRES_PACKET_OPINFO_COMPRESS = 0x01; // Image file is compressed
        public const byte BKRES_PACKET_OPINFO_UNCOMPRESS = 0x00; // Image file is not compressed

		//
		// Command code
		//
		public const ushort COMMAND_BACKUP_MP = 0x0007; // Backup master partition
		public const ushort COMMAND_RESTORE_MP = 0x0008; // Restore master partition
		public const ushort COMMAND_UNICAST_RESTORE_MP = 0x0009; //Unicast Restore master partition

        public const int IMAGE_NAME_MAX_LENGTH = 260;
        //
        // Buffer size for communication packet
        //
        public const int BKRES_PACKET_HEADER_LENGTH = 16;
        /// <summary>
        /// With the 16-byte header, the rest of a 64-byte packet is 48 bytes.
        /// BKRES_PACKET_BUFFER_LENGTH of 1024 equals the receive buffer size Run allocates, though
        /// Run uses a literal for it.
        /// </summary>
        public const int BKRES_PACKET_LENGTH = 64;
        public const int BKRES_PACKET_DISKINFO_LENGTH = 24;
        public const int BKRES_PACKET_BUFFER_LENGTH = 1024;

        //
        // Buffer size for progress data
        //
        public const int BKRES_PACKET_PROGRESS_DATA_LENGTH = 8;

        //
        // Buffer size for CMDENQ data
        //
        public const int BKRES_PACKET_CMDENQ_DATA_LENGTH = 8;
        public const int BKRES_PACKET_CMDENQ_MAC_LENGTH = 16;

        //
        // Buffer size for ERROR data
        //
        public const int BKRES_ERR_PACKET_ERR_FILE_OFFSET = 16;
        /// <summary>
        /// The error-packet offsets run 16, 26, 38 and 55, so the spans between them are 10, 12 and
        /// 17 bytes, and the first offset equals BKRES_PACKET_HEADER_LENGTH.
        /// </summary>
        public const int BKRES_ERR_PACKET_FILE_DATA_OFFSET = 26;
        public const int BKRES_ERR_PACKET_ERR_DATA_OFFSET = 38;
        public const int BKRES_ERR_PACKET_MESSAGE_DATA_OFFSET = 55;

        //
        // Export path buffer size
        //
        public const int BKRES_PACKET_CIFS_INFO_LEN_SIZE = 4;
        public const int BKRES_PACKET_MODEL_SERIALNUMBER_LEN_SIZE = 4;

        public const int BKRES_PACKET_DENIAL_LENGTH = 39;

        //
        // Kind of OS
        //
        public const byte ISWINPE = 0x01;

        //
        // Indicate whether server supports sending Model&Serial number
        //
        public const byte SUPPORT_SEND_MODEL_SERIALNUMBER = 0x01;
        /// <summary>
        /// 12 is the hex digit count of a six-byte MAC, the same length Run checks with a literal
        /// before inserting dashes.
        /// </summary>
        public const int CONNECT_MAC_LENGTH = 12;

        /// <summary>
        /// Run makes at most this many connect attempts per adapter before it gives up on that
        /// adapter.
        /// </summary>
        public const int CONNECT_COUNT_TIMEOUT = 10;
        /// <summary>
        /// Milliseconds passed to Thread.Sleep after each failed connect, so ten failures take
        /// about 20 seconds.
        /// </summary>
        public const int CONNECT_SLEEP_TIME = 2000;

        /// <summary>
        /// Integer flag pair: 1 selects a reboot after an error and 0 selects none.
        /// </summary>
        public const int RebootAfterError = 1;
        public const int NoRebootAfterError = 0;
    }
}
