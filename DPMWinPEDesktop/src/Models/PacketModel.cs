/*
 * Fixed-size packet layouts for backup, restore and BootNic exchanges. Every type uses sequential
 * layout with Pack=1, so fields sit back to back with no inserted alignment, and only the explicit
 * _padd fields round out the sizes. DPMUtils.Struct2Bytes and Bytes2Struct convert instances to
 * and from byte arrays of exactly Marshal.SizeOf bytes, in host byte order. Field order and types
 * form the byte layout, so reordering, retyping or removing any field, padding included, shifts
 * every later byte.
 */
using System;
using System.Runtime.InteropServices;

namespace DPMWinPEDesktop.Models
{    
    /// <summary>
    /// DPM error packet
    /// </summary>
    [Serializable]
    [StructLayout (LayoutKind.Sequential, Pack=1)]
	internal class DPMPacket_Brcomc_Denial
    {       
        /// <summary>
        /// Total size is 10+12+2+4+4+4+3 = 39 bytes. After the two arrays, the fields match
        /// DPMPacket_Brcomc_Error one for one.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst=10)]
		public byte[] ErrorFile;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst=12)]
		public byte[] FileDate;
		public ushort usErrorLine;
		public uint ulErrorType;
		public uint ulErrorNo;
		public uint ulMessageLength;
		public sbyte _padd_A;
		public sbyte _padd_B;
		public sbyte _padd_C;
        /// <summary>
        /// The constructor creates both arrays at their SizeConst lengths, matching the declared
        /// layout.
        /// </summary>
        public DPMPacket_Brcomc_Denial()
        {
            ErrorFile = new byte[10];
            FileDate = new byte[12];
        }
    };

    /// <summary>
    /// BootNIC
    /// </summary>
    [Serializable]
    [StructLayout (LayoutKind.Sequential, Pack=1)]
    public class DPMPacket_BootNic
	{
        /// <summary>
        /// Takes 4+6+1+5 = 16 bytes. Opcode is a uint, like the OPCODE_BOOTNIC values in
        /// DPMBootNicConst.
        /// </summary>
        public uint Opcode;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
        public byte[] MacAddr;
        public byte OperationType;
        public byte _padd_B;
        public byte _padd_C;
        public byte _padd_D;
        public byte _padd_E;
        public byte _padd_F;
        public DPMPacket_BootNic()
        {
             MacAddr = new byte[6];
        }
    };

    /// <summary>
    /// DPM Connection packet
    /// </summary>
    [Serializable]
    [StructLayout (LayoutKind.Sequential, Pack=1)]
    internal class DPMPacket_Brcomc_CMDENQ
    {
        /// <summary>
        /// Takes 24 bytes: the same 16-byte prefix as DPMPacket_Brcomc_Header, then the 6-byte MAC
        /// and two single-byte flags.
        /// </summary>
        public ushort usOpcode;
		public ushort usLastOpcode;
		public uint ulDataSize;
		public uint Status1;
		public uint Status2;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst=6)]
		public byte[] MacAddr;
		public byte IsWinPE;
		public byte SupportFlag;
        public DPMPacket_Brcomc_CMDENQ()
        {
            MacAddr = new byte[6];
        }
    };
    
    /// <summary>
    /// DPM disk information send packet
    /// </summary>
    [Serializable]
    [StructLayout (LayoutKind.Sequential, Pack=1)]
    internal class DPMPacket_Brcomc_DISKINFO
    {
		/// <summary>
		/// Takes five 4-byte fields plus 4 reserved bytes, 24 bytes in all.
		/// </summary>
		public uint DiskSerialNum;
		public uint PartTotalCount;
		public uint DiskNumBer;
		public uint PartitionNumber;
		public uint ImageNameLen;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst=4)]
		public byte[] reserved;
        public DPMPacket_Brcomc_DISKINFO()
        {
            reserved = new byte[4];
        }
    };

    /// <summary>
    /// DPM Progress Backup Recovery block information.
    /// </summary>
    [Serializable]
    [StructLayout (LayoutKind.Sequential, Pack=1)]
    internal class DPMPacket_Brcomc_DTData
    {
        /// <summary>
        /// Starts with the 16-byte header fields, followed by five 8-byte counters, a 4-byte Size
        /// and four pad bytes, 64 bytes in all.
        /// </summary>
        public ushort usOpcode;
		public ushort usLastOpcode;
		public uint ulDataSize;
		public uint Status1;
		public uint Status2;
		public ulong BlockNumber;
		public ulong TotalSize;
		public ulong TransferredSize;
		public ulong VerifyTotalSize;
		public ulong VerifiedSize;
		public uint Size;
		public sbyte _padd_A;
		public sbyte _padd_B;
		public sbyte _padd_C;
		public sbyte _padd_D;
    };
    
    /// <summary>
    /// DPM recovery error packet
    /// </summary>
    [Serializable]
    [StructLayout (LayoutKind.Sequential, Pack=1)]
    internal class DPMPacket_Brcomc_Error
    {
		/// <summary>
		/// Takes 2+4+4+4 bytes plus three one-byte pads, 17 bytes in all, with no alignment because
		/// of Pack=1.
		/// </summary>
		public ushort usErrorLine;
		public uint ulErrorType;
		public uint ulErrorNo;
		public uint ulMessageLength;
		public sbyte _padd_A;
		public sbyte _padd_B;
		public sbyte _padd_C;
    };

    /// <summary>
    /// DPM Progress sending Packet while quiry.
    /// </summary>
    [Serializable]
    [StructLayout (LayoutKind.Sequential, Pack=1)]
    internal class DPMPacket_Brcomc_PROGRESS
    {
        public ushort usOpcode;
		public ushort usLastOpcode;
		public uint ulDataSize;
		public uint Status1;
		public uint Status2;
		/// <summary>
		/// Progress is an sbyte, so it holds -128 to 127. The seven pads that follow bring the
		/// packet to 16+1+7 = 24 bytes.
		/// </summary>
		public sbyte Progress;
		public sbyte _padd_A;
		public sbyte _padd_B;
		public sbyte _padd_C;
		public sbyte _padd_D;
		public sbyte _padd_E;
		public sbyte _padd_F;
		public sbyte _padd_G;
    };
    
    /// <summary>
    /// DPM backup information packet
    /// </summary>
    [Serializable]
    [StructLayout (LayoutKind.Sequential, Pack=1)]
    internal class DPMPacket_Operation_Info
    {
        //[0]
        public ushort Command;

        //[2]
        public ushort McastPort;

        //[4]
        public uint McastIP;

        //[8]
		public uint BlockSize;

        //[12]
		public uint BurstBlocks;

        //[16]
		public uint DiskNumber;

        //[20]
		public uint PartitionNumber;

        //[24]
		public uint TransmissionRate;

        //[28]
		public byte CompressionType;

        //[29]
		public byte ShutdownType;

        //[30]
		public byte IgnoreHiddenPartition;

        //[31]
		public sbyte cClientDebugPrintLevel;

        //[32]
		public sbyte ClientDisplayExecutionRate;

        //[33]
		public byte ucVerifyLevel;

        //[34]
		public ushort usClientResultDisplayRetrytimes;

        //[36]
		public sbyte cClientResultDisplayWaittimeSec;

        //[37]
		public sbyte ClientUseManualPipe;
		
        //[38]
		public byte ucStoresBackupFileNum ;	
        
        //[39]
		public byte ucLostMulticastPacketRate;

        //[40]
		public byte ucFullSectorBackup;

        //[41]
        public byte _padd_A;
		/// <summary>
		/// _padd_B to _padd_G fill offsets 42 to 47, giving a 48-byte packet. The offsets noted
		/// above hold only because of Pack=1.
		/// </summary>
		public byte _padd_B;
		public byte _padd_C;
		public byte _padd_D;
		public byte _padd_E;
		public byte _padd_F;
		public byte _padd_G;
    };
    
    /// <summary>
    /// DPM packet header
    /// </summary>
    [Serializable]
    [StructLayout (LayoutKind.Sequential, Pack=1)]
    internal class DPMPacket_Brcomc_Header
    {
		/// <summary>
		/// Takes 2+2+4+4+4 = 16 bytes. CMDENQ, DTData and PROGRESS begin with these five fields in
		/// the same order.
		/// </summary>
		public ushort usOpcode;
		public ushort usLastOpcode;
		public uint ulDataSize;
		public uint Status1;
		public uint Status2;
    };
}
