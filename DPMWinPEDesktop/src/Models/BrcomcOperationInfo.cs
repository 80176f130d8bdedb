/*
 * Mutable holder for one backup or restore request: opcode, disk numbers, image names, a
 * compression flag, share account, password and folder, and a received error message.
 */
using System.Collections.Generic;
using System.Net.Sockets;

namespace DPMWinPEDesktop.Models
{
    public class BrcomcOperationInfo
    {
        public ushort OpCode;
        public List<uint> DiskNo;
        public List<string> ImageName;
        public bool IsCompress;
        
        public string CIFSAccount;
        public string CIFSPasswd;
        public string CIPSShareFolder;

        public string RecvErrorMessage;

        /// <summary>
        /// Every list and string starts non-null, so callers can add or read without null checks.
        /// </summary>
        public BrcomcOperationInfo()
        {
            DiskNo = new List<uint>();
            ImageName = new List<string>();

            CIFSAccount = string.Empty;
            CIFSPasswd = string.Empty;
            CIPSShareFolder = string.Empty;

            RecvErrorMessage = string.Empty;
        }
    }
}
