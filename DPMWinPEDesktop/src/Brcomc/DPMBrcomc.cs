/*
 * Runs the client side of a TCP exchange with the deployment server. GetOperationInfo opens the
 * connection and sends a CMDENQ request carrying the primary MAC, followed by the length-prefixed
 * model name and serial number. It then reads a 16-byte header and, for an operation-info reply, a
 * 48-byte block, one record plus image name per disk, and three length-prefixed network share
 * strings, and finally answers with a backup-ready or restore-ready packet. The socket opened
 * there lives in _clientSocket and is reused by SendProgress, which reports a percentage with
 * retries and sends the data-done packet at 100, and by SendErrorPacket; SocketClose releases it.
 * So the expected order is GetOperationInfo, then any SendProgress calls, then SocketClose. Every
 * read goes through ReceiveData, and every failure is logged and turned into a null or 0 return
 * rather than an exception.
 */
using System;
using DPMWinPEDesktop.Utils;
using System.Net;
using System.Net.Sockets;
using DPMWinPEDesktop.Models;
using DPMWinPEDesktop.Consts;
using System.Collections.Generic;
using log4net;
using System.Reflection;
using System.Net.NetworkInformation;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Threading;

namespace DPMWinPEDesktop.Brcomc
{
    /// <summary>
    /// One instance owns one TCP connection, held in _clientSocket and shared by all public
    /// methods. Nothing here locks that field, so calls are expected to come from one thread at a
    /// time and in protocol order.
    /// </summary>
    public class DPMBrcomc
    {
        private static readonly ILog _log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// Created by ConnectDPMServer and set back to null by SocketClose; SendProgress returns 0
        /// at once while it is null.
        /// </summary>
        private Socket _clientSocket = null;

        /// <summary>
        /// Compared with SendProgress's operationType to pick the restore-specific data-done
        /// opcode; any other value sends plain OPCODE_DTDONE.
        /// </summary>
        private const byte OPERATION_TYPE_RESTORE = 3;

        /// <summary>
        /// Get Operation Information from DPMServer
        /// </summary>
        /// <returns>BrcomcOperationInfo</returns>
        public BrcomcOperationInfo GetOperationInfo()
        {
            _log.Debug("GetOperationInfo Start");
            // Returned on success; OpCode holds the opcode of the last header read, so a caller
            // can tell an OPINFO result from an OPCODE_ERROR reply (which may also fill
            // RecvErrorMessage) or any other opcode, for which nothing else is filled in.
            BrcomcOperationInfo operationInfo = new BrcomcOperationInfo();
            Byte[] myBytes = new Byte[1];
            // A single 1024-byte receive buffer is reused for every read in this method.
            // ReceiveData refuses any length above its size, so a name, share string or message
            // longer than 1024 bytes comes back as 0 bytes and fails the caller's length check.
            Byte[] recvBytes = new Byte[1024];
            DPMPacket_Brcomc_CMDENQ cmdenq;
            DPMPacket_Brcomc_DISKINFO diskInfo;

            // Any exception thrown inside, including one from a socket send, ends in a null
            // return; the socket is not closed here and is left for SocketClose.
            try
            {
                // Connect to DPMServer
                if (ConnectDPMServer()){
                    _log.Info("Connect to DPM Server successfully.");
                }
                else{
                    _log.Error("Connect to DPM Server failed.");
                    // Nothing has been sent yet at this point; ConnectDPMServer has already logged
                    // the reason.
                    return null;
                }

                // Send CMDENQ to DPMServer
                cmdenq = new DPMPacket_Brcomc_CMDENQ();
                cmdenq.usOpcode = Brcomc_Opcode.OPCODE_CMDENQ;
                cmdenq.usLastOpcode = 0;
                cmdenq.ulDataSize = 8;
                cmdenq.Status1 = 0;
                cmdenq.Status2 = 0;
                // sPrimaryMAC must be six two-digit hex groups joined by dashes, each converted in
                // order into one MacAddr byte. A group that is not hex, or more groups than
                // MacAddr has elements, throws and the method returns null.
                string[] macArray = DPMSettinInfo.sPrimaryMAC.Split('-');
                int i = 0;
                foreach(string s in macArray)
                {
                    cmdenq.MacAddr[i] = Convert.ToByte(s, 16);
                    i++;
                }
                cmdenq.IsWinPE = DPMBrcomcConst.ISWINPE;
                cmdenq.SupportFlag = DPMBrcomcConst.SUPPORT_SEND_MODEL_SERIALNUMBER;
                
                string stdOut = string.Empty;
                string sModelName = string.Empty;
                // Stays a zeroed, unused buffer when no model name is found; iModelNameLen then
                // stays 0 and only the 0 length is sent.
                Byte[] modelNameBytes = new Byte[1024];
                int iModelNameLen = 0;

                // Get Machine Model Name
                _log.Info("Get Machine Model Name Start");
                // A nonzero return counts as failure. The model is then reported with length 0 and
                // the exchange goes on without aborting.
                if (DPMUtils.RunPsCommand(" -Command (get-CimInstance -ClassName Win32_ComputerSystem).Model", ref stdOut) != 0)
                {
                    _log.Error("powershell -Command (get-CimInstance -ClassName Win32_ComputerSystem).Model failed.");
                }
                else
                {
                    _log.Info("powershell -Command (get-CimInstance -ClassName Win32_ComputerSystem).Model successfully.");
                    StringReader reader = new StringReader(stdOut);
                    // Only the first line of the command output is used.
                    sModelName = reader.ReadLine();
                    if (String.IsNullOrEmpty(sModelName))
                    {
                        _log.Error("Machine model name not found.");
                    }
                    else
                    {
                        // Trailing whitespace is trimmed and the text is encoded as Shift_JIS. The
                        // length sent is the byte count, which can differ from the character count
                        // for non-ASCII names.
                        modelNameBytes = Encoding.GetEncoding("shift-jis").GetBytes(sModelName.TrimEnd());
                        iModelNameLen = modelNameBytes.Length;
                        _log.Info("Model Name: " + sModelName);
                    }
                }

                // Get Machine Serial Number
                Byte[] serialNumBytes = new Byte[1024];
                int iSerialNumLen = 0;
                // stdOut is reset so the serial number query does not start with the model query's
                // output.
                stdOut = string.Empty;
                _log.Info("Get Machine Serial Number Start");
                if (DPMUtils.RunPsCommand(" -Command (get-CimInstance -ClassName Win32_BIOS).serialNumber", ref stdOut) != 0)
                {
                    _log.Error("powershell -Command (get-CimInstance -ClassName Win32_BIOS).serialNumber failed.");
                }
                else
                {
                    _log.Info("powershell -Command (get-CimInstance -ClassName Win32_BIOS).serialNumber successfully.");
                    StringReader reader = new StringReader(stdOut);
                    // sModelName is reused here to hold the serial number; it is processed the
                    // same way as the model name, with a failure again sent as length 0.
                    sModelName = reader.ReadLine();
                    if (String.IsNullOrEmpty(sModelName))
                    {
                        _log.Error("Machine serial number not found.");
                    }
                    else
                    {
                        serialNumBytes = Encoding.GetEncoding("shift-jis").GetBytes(sModelName.TrimEnd());
                        iSerialNumLen = serialNumBytes.Length;
                        _log.Info("Serial Number: " + sModelName);
                    }
                }

                //Send Cmdenq and SeriablNumber and MachineModelName to DPMServer
                myBytes = DPMUtils.Struct2Bytes<DPMPacket_Brcomc_CMDENQ>(cmdenq);
                // The server reads the fixed CMDENQ struct, then a 4-byte model name length and
                // its bytes, then a 4-byte serial number length and its bytes. The lengths come
                // from BitConverter, so they are in machine byte order, which is little-endian on
                // x86 Windows.
                _clientSocket.Send(myBytes, myBytes.Length, SocketFlags.None);
                _log.Info("Send CMDENQ to DPM Server.");

                myBytes = BitConverter.GetBytes(iModelNameLen);
                _clientSocket.Send(myBytes, myBytes.Length, SocketFlags.None);
                _log.Debug("Send model name size: " + iModelNameLen);
                // A zero length is sent by itself, with no body following it.
                if (iModelNameLen != 0)
                {
                    _clientSocket.Send(modelNameBytes, iModelNameLen, SocketFlags.None);
                    _log.Info("Send model name successfully.");
                }

                myBytes = BitConverter.GetBytes(iSerialNumLen);
                _clientSocket.Send(myBytes, myBytes.Length, SocketFlags.None);
                _log.Debug("Send serial number size: " + iSerialNumLen);
                if (iSerialNumLen != 0)
                {
                    _clientSocket.Send(serialNumBytes, iSerialNumLen, SocketFlags.None);
                    _log.Info("Send serial number successfully.");
                }

                //Receive Header
                int recvLen = this.ReceiveData(recvBytes, DPMBrcomcConst.BKRES_PACKET_HEADER_LENGTH, 0);
                if (recvLen != DPMBrcomcConst.BKRES_PACKET_HEADER_LENGTH)
                {
                    _log.Error("Received operation info header failed =="+ recvLen);
                    // The last opcode is reported as 0 because no header has been parsed yet.
                    SendErrorPacket(0, DPMErrNoConst.BRCOMC_ERRNO_1, "Received operation info header failed.");
                    return null;
                }
                // Only the first 16 bytes of the fresh buffer were filled, and the header struct
                // is built from them.
                DPMPacket_Brcomc_Header header = DPMUtils.Bytes2Struct<DPMPacket_Brcomc_Header>(recvBytes);
                // Set before the opcode branches, so a reply that is neither OPINFO nor ERROR
                // still returns operationInfo with just this opcode.
                operationInfo.OpCode = header.usOpcode;

                if (header.usOpcode == Brcomc_Opcode.OPCODE_OPINFO)
                {
                    // Zeroes the whole buffer before each read, so a short read leaves zeros, not
                    // bytes from the previous message, in the part a struct is built from.
                    ClearBytes(recvBytes);
                    //Receive operation information
                    recvLen = this.ReceiveData(recvBytes, 48,header.usOpcode);
                    if (recvLen != 48)
                    {
                        _log.Error("Receive operation info failed ==" + recvLen);
                        SendErrorPacket(header.usOpcode, DPMErrNoConst.BRCOMC_ERRNO_2, "Receive operation info failed.");
                        return null;
                    }
                    _log.Info("Receive OPCODE_OPINFO");
                    DPMPacket_Operation_Info op_info = DPMUtils.Bytes2Struct<DPMPacket_Operation_Info>(recvBytes);

                    //Set operation infomation
                    if (op_info.CompressionType == OperationConst.COMPRESS)
                    {
                        _log.Info("Receive Compress");
                        operationInfo.IsCompress = true;
                    }
                    else if (op_info.CompressionType == OperationConst.UNCOMPRESS)
                    {
                        _log.Info("Receive UnCompress");
                        operationInfo.IsCompress = false;
                    }
                    else
                    {
                        // Any value other than the two known ones aborts with an error packet. The
                        // rest of the message is never read and stays on the socket.
                        _log.Error("Compress Type is invalid == "+ op_info.CompressionType);
                        SendErrorPacket(header.usOpcode, DPMErrNoConst.BRCOMC_ERRNO_3, "Compress Type is invalid.");
                        return null;
                    }

                    //Receive target DiskInfo
                    _log.Info("Receive Disk Info");
                    // Sized from DiskNumber. With zero disks the loop is skipped and both lists
                    // stay empty, and that case is not rejected here.
                    uint[] diskNo = new uint[op_info.DiskNumber];
                    uint diskNameLength = 0;
                    String diskName = String.Empty;

                    // Each disk arrives as a 24-byte DISKINFO record followed immediately by
                    // ImageNameLen bytes of name, so the reads must alternate in exactly this
                    // order.
                    for (i = 0; i < op_info.DiskNumber; i++)
                    {
                        ClearBytes(recvBytes);
                        recvLen = this.ReceiveData(recvBytes, DPMBrcomcConst.BKRES_PACKET_DISKINFO_LENGTH, header.usOpcode);
                        if (recvLen != DPMBrcomcConst.BKRES_PACKET_DISKINFO_LENGTH)
                        {
                            _log.Error("Receive operation disk info failed =="+ recvLen);
                            SendErrorPacket(header.usOpcode, DPMErrNoConst.BRCOMC_ERRNO_4, "Receive operation disk info failed.");
                            return null;
                        }
                        diskInfo = DPMUtils.Bytes2Struct<DPMPacket_Brcomc_DISKINFO>(recvBytes);

                        //Set Disk No, Disk Name
                        if (diskInfo.DiskNumBer > 0)
                        {
                            diskNo[i] = diskInfo.DiskNumBer;
                            _log.Info("Disk " + diskNo[i] + ":");
                        }
                        else
                        {
                            _log.Error("Disk Number is invalid == "+ diskInfo.DiskNumBer);
                            SendErrorPacket(header.usOpcode, DPMErrNoConst.BRCOMC_ERRNO_5, "Disk Number is invalid.");
                            return null;
                        }

                        // A zero length is rejected here. A length above 1024 passes this check
                        // but fails the receive below with ERRNO_7.
                        if (diskInfo.ImageNameLen > 0)
                        {
                            diskNameLength = diskInfo.ImageNameLen;
                            _log.Debug("Image Name Length: " + diskNameLength);
                        }
                        else
                        {
                            _log.Error("Image Name Length is invalid == "+ diskInfo.ImageNameLen);
                            SendErrorPacket(header.usOpcode, DPMErrNoConst.BRCOMC_ERRNO_6, "Image name length is invalid.");
                            return null;
                        }

                        ClearBytes(recvBytes);
                        // The unsigned length is cast to int. A value that does not fit the
                        // buffer, or turns negative in the cast, makes ReceiveData return 0, which
                        // fails the check below.
                        recvLen = this.ReceiveData(recvBytes, (int)diskNameLength, header.usOpcode);
                        if (recvLen != diskNameLength)
                        {
                            _log.Error("Receive image name failed ==" + recvLen);
                            SendErrorPacket(header.usOpcode, DPMErrNoConst.BRCOMC_ERRNO_7, "Receive image name failed.");
                            return null;
                        }
                        // The name is decoded as Shift_JIS, using exactly diskNameLength bytes of
                        // the buffer.
                        diskName = Encoding.GetEncoding("shift-jis").GetString(recvBytes, 0, (int)diskNameLength);
                        // Only the text after the last backslash is kept, so "dir\sub\img01"
                        // becomes "img01". With no backslash, LastIndexOf gives -1 and the whole
                        // name is kept.
                        diskName = diskName.Substring(diskName.LastIndexOf("\\") + 1);
                        _log.Info("Image Name: " + diskName);

                        // DiskNo and ImageName are parallel lists: entry n of each describes the
                        // same disk, in the order the server sent them.
                        operationInfo.DiskNo.Add(diskNo[i]);
                        operationInfo.ImageName.Add(diskName);
                    }

                    //Receive CIFS Info
                    int cifsLength = 0;

                    //CIFS Account
                    ClearBytes(recvBytes);
                    // The account, password and share folder each arrive as a 4-byte length read
                    // with BitConverter.ToInt32 in machine byte order, followed by that many
                    // bytes. A length of zero or less aborts with its own error number.
                    recvLen = ReceiveData(recvBytes, 4, header.usOpcode);
                    if (recvLen != 4)
                    {
                        _log.Error("Receive CIFS Account length failed =="+recvLen);
                        SendErrorPacket(header.usOpcode, DPMErrNoConst.BRCOMC_ERRNO_8, "Receive CIFS Account length failed.");
                        return null;
                    }
                    cifsLength = BitConverter.ToInt32(recvBytes, 0);
                    if(cifsLength > 0)
                    {
                        _log.Debug(string.Format("CIFS Acount Length: {0}", cifsLength));
                    }
                    else
                    {
                        _log.Error("CIFS Acount Length is invalid == "+ cifsLength);
                        SendErrorPacket(header.usOpcode, DPMErrNoConst.BRCOMC_ERRNO_14, "CIFS Acount Length is invalid.");
                        return null;
                    }

                    ClearBytes(recvBytes);
                    recvLen = ReceiveData(recvBytes, cifsLength, header.usOpcode);
                    if (recvLen != cifsLength)
                    {
                        _log.Error("Receive CIFS Account failed ==" + recvLen);
                        SendErrorPacket(header.usOpcode, DPMErrNoConst.BRCOMC_ERRNO_9, "Receive CIFS Account failed.");
                        return null;
                    }
                    
                    // Decoded as Shift_JIS, and NUL characters are stripped from both ends of the
                    // counted bytes.
                    operationInfo.CIFSAccount = Encoding.GetEncoding("shift-jis").GetString(recvBytes, 0, cifsLength).Trim('\0');
                    _log.Info("CIFS Acount: " + operationInfo.CIFSAccount);

                    //CIFS Passwd
                    ClearBytes(recvBytes);
                    recvLen = ReceiveData(recvBytes, 4, header.usOpcode);
                    if (recvLen != 4)
                    {
                        _log.Error("Receive CIFS Password Len Failed =="+recvLen);
                        SendErrorPacket(header.usOpcode, DPMErrNoConst.BRCOMC_ERRNO_A, "Receive CIFS Password Len failed.");
                        return null;
                    }
                    cifsLength = BitConverter.ToInt32(recvBytes, 0);
                    if (cifsLength > 0)
                    {
                        _log.Debug(string.Format("CIFS Passwd Length: {0}", cifsLength));
                    }
                    else
                    {
                        _log.Error("CIFS Passwd Length is invalid == "+ cifsLength);
                        SendErrorPacket(header.usOpcode, DPMErrNoConst.BRCOMC_ERRNO_15, "CIFS Passwd Length is invalid.");
                        return null;
                    }

                    ClearBytes(recvBytes);
                    recvLen = ReceiveData(recvBytes, cifsLength, header.usOpcode);
                    if (recvLen != cifsLength)
                    {
                        _log.Error("Receive CIFS Password Failed ==" + recvLen);
                        SendErrorPacket(header.usOpcode, DPMErrNoConst.BRCOMC_ERRNO_B, "Receive CIFS Password failed.");
                        return null;
                    }
                    // Unlike the account and share folder, the password bytes are decoded as
                    // UTF-8.
                    operationInfo.CIFSPasswd = Encoding.UTF8.GetString(recvBytes, 0, cifsLength).Trim('\0');
                    // Only the password's length is written to the log, as asterisks.
                    _log.Debug("CIFS Passwd: " + new string('*', operationInfo.CIFSPasswd.Length));

                    //CIFS ShareFolder
                    ClearBytes(recvBytes);
                    recvLen = ReceiveData(recvBytes, 4, header.usOpcode);
                    if (recvLen != 4)
                    {
                        _log.Error("Receive CIFS ShareFolder Len Failed =="+recvLen);
                        SendErrorPacket(header.usOpcode, DPMErrNoConst.BRCOMC_ERRNO_C, "Receive CIFS ShareFolder Len failed.");
                        return null;
                    }
                    cifsLength = BitConverter.ToInt32(recvBytes, 0);
                    if (cifsLength > 0)
                    {
                        _log.Debug(string.Format("CIFS ShareFolder Length {0}", cifsLength));
                    }
                    else
                    {
                        _log.Error("CIFS ShareFolder Length is invalid == "+ cifsLength);
                        SendErrorPacket(header.usOpcode, DPMErrNoConst.BRCOMC_ERRNO_16, "CIFS ShareFolder Length is invalid.");
                        return null;
                    }

                    ClearBytes(recvBytes);
                    recvLen = ReceiveData(recvBytes, cifsLength, header.usOpcode);
                    if (recvLen != cifsLength)
                    {
                        _log.Error("Receive CIFS ShareFolder Failed ==" + recvLen);
                        SendErrorPacket(header.usOpcode, DPMErrNoConst.BRCOMC_ERRNO_D, "Receive CIFS ShareFolder failed.");
                        return null;
                    }
                    // Decoded as Shift_JIS like the account, with NUL characters trimmed from both
                    // ends.
                    string sSharedFolder = Encoding.GetEncoding("shift-jis").GetString(recvBytes, 0, cifsLength).Trim('\0');
                    operationInfo.CIPSShareFolder = sSharedFolder;
                    _log.Info("CIFS ShareFolder: " + operationInfo.CIPSShareFolder);

                    // Command selects the closing handshake. A backup sends a ready enquiry and
                    // waits for BKRDY, while a restore only sends its ready packet and returns.
                    if (op_info.Command == OperationConst.Backup)
                    {
                        // The same cmdenq struct is reused, with its MAC and flags unchanged; only
                        // the opcodes change, and usLastOpcode carries the OPINFO opcode back to
                        // the server.
                        cmdenq.usLastOpcode = header.usOpcode;
                        cmdenq.usOpcode = Brcomc_Opcode.OPCODE_BKRDYENQ;
                        myBytes = DPMUtils.Struct2Bytes<DPMPacket_Brcomc_CMDENQ>(cmdenq);
                        // Only the first 16 bytes of the serialized struct are sent, the same size
                        // as a received header, whereas the first CMDENQ was sent whole.
                        _clientSocket.Send(myBytes, DPMBrcomcConst.BKRES_PACKET_HEADER_LENGTH, SocketFlags.None);

                        ClearBytes(recvBytes);
                        recvLen = this.ReceiveData(recvBytes, DPMBrcomcConst.BKRES_PACKET_HEADER_LENGTH, header.usOpcode);
                        if (recvLen != DPMBrcomcConst.BKRES_PACKET_HEADER_LENGTH)
                        {
                            _log.Error("Receive OPCODE_BKRDY header failed ====" + recvLen);
                            SendErrorPacket(header.usOpcode, DPMErrNoConst.BRCOMC_ERRNO_E, "Receive OPCODE_BKRDY header failed.");
                            return null;
                        }

                        // OpCode now reflects this reply. If it is not BKRDY, for example
                        // OPCODE_ERROR, nothing more is read and operationInfo is returned
                        // carrying that opcode.
                        header = DPMUtils.Bytes2Struct<DPMPacket_Brcomc_Header>(recvBytes);
                        operationInfo.OpCode = header.usOpcode;
                        if (header.usOpcode == Brcomc_Opcode.OPCODE_BKRDY)
                        {
                            _log.Info("Receive Backup Ready.");
                            // Receive Type3 BackupReady Dummy data
                            ClearBytes(recvBytes);
                            // The 48 bytes must be consumed even though they are not used, so that
                            // the next SendProgress exchange starts at a header boundary.
                            recvLen = this.ReceiveData(recvBytes, 48, header.usOpcode);
                            if (recvLen != 48)
                            {
                                _log.Error("Receive OPCODE_BKRDY Data Failed ==" + recvLen);
                                SendErrorPacket(header.usOpcode, DPMErrNoConst.BRCOMC_ERRNO_F, "Receive OPCODE_BKRDY Data failed.");
                                return null;
                            }
                        }
                    }
                    else if (op_info.Command == OperationConst.Restore)
                    {
                        cmdenq.usLastOpcode = header.usOpcode;
                        cmdenq.usOpcode = Brcomc_Opcode.OPCODE_RESTORERDYENQ;
                        myBytes = DPMUtils.Struct2Bytes<DPMPacket_Brcomc_CMDENQ>(cmdenq);
                        // No reply is read for the restore-ready packet; the next bytes from the
                        // server are read by SendProgress.
                        _clientSocket.Send(myBytes, DPMBrcomcConst.BKRES_PACKET_HEADER_LENGTH, SocketFlags.None);

                        _log.Info("Send Restore Ready to DPM Server.");
                    }
                    else
                    {
                        // Any Command other than Backup or Restore aborts with an error packet.
                        _log.Error("Received the illegal Command =="+ header.usOpcode);
                        SendErrorPacket(header.usOpcode, DPMErrNoConst.BRCOMC_ERRNO_11, "Received the illegal Command.");
                        return null;
                    }
                }
                else if (header.usOpcode == Brcomc_Opcode.OPCODE_ERROR)
                {
                    ClearBytes(recvBytes);
                    // An ERROR reply carries a 39-byte denial block, the same size as the fixed
                    // part SendErrorPacket builds after its own header. Its ulMessageLength gives
                    // the size of the text that follows.
                    recvLen = this.ReceiveData(recvBytes, DPMBrcomcConst.BKRES_PACKET_DENIAL_LENGTH, header.usOpcode);
                    if (recvLen != DPMBrcomcConst.BKRES_PACKET_DENIAL_LENGTH)
                    {
                        // Read failures in this branch are only logged. The method still returns
                        // operationInfo with OpCode set to OPCODE_ERROR and RecvErrorMessage left
                        // unset.
                        _log.Error("Receive OPCODE_ERROR packet denial data failed ===="+recvLen);
                    }
                    else
                    {
                        DPMPacket_Brcomc_Denial denial = DPMUtils.Bytes2Struct<DPMPacket_Brcomc_Denial>(recvBytes);
                        _log.Debug("err message length: " + denial.ulMessageLength);
                        if(denial.ulMessageLength != 0)
                        {
                            //Receive error message
                            ClearBytes(recvBytes);
                            // A message longer than the 1024-byte buffer makes ReceiveData return
                            // 0, and only the failure is logged.
                            recvLen = this.ReceiveData(recvBytes, (int)denial.ulMessageLength, header.usOpcode);
                            if(recvLen != denial.ulMessageLength)
                            {
                                _log.Error("Receive OPCODE_ERROR packet denial message failed ===="+recvLen);
                            }
                            else
                            {
                                // The message is decoded as Shift_JIS and trimmed of NUL
                                // characters.
                                string message = Encoding.GetEncoding("shift-jis").GetString(recvBytes, 0, (int)denial.ulMessageLength).Trim('\0');
                                operationInfo.RecvErrorMessage = message;
                                _log.Info("Receive error message: "+message);
                            }
                        }
                    }
                }

            }
            catch (SocketException socErr)
            {
                // Reached mainly through the Send calls, because ReceiveData catches its own
                // exceptions and reports failures as a short byte count.
                _log.Error(socErr.ErrorCode + ":" + socErr.Message);
                _log.Error("GetOperationInfo failed.");
                return null;

            }
            catch (System.Exception ex)
            {
                _log.Error(ex.Message);
                _log.Error("GetOperationInfo failed.");
                return null;
            }
            return operationInfo;
        }

        /// <summary>
        /// Connect DPMServer 
        /// </summary>
        /// <returns></returns>
        private bool ConnectDPMServer()
        {
            _log.Debug("ConnectDPMServer Start");
            try
            {
                // Scans the adapters for one that is up, has an IPv4 address and has a MAC equal
                // to sPrimaryMAC, so the socket can be bound to that address. If none matches,
                // strOutputIP stays empty, the socket is not bound, and the OS chooses the local
                // address.
                NetworkInterface[] ni = NetworkInterface.GetAllNetworkInterfaces();

                #region Get network interface
                string strOutputIP = string.Empty;

                foreach (NetworkInterface n in ni)
                {
                    string localMacAddress = string.Empty;
                    string localIpAddress = string.Empty;

                    UnicastIPAddressInformationCollection uniAddresses = n.GetIPProperties().UnicastAddresses;

                    if (uniAddresses.Count > 0)
                    {
                        // Only adapters that are up get their MAC and address filled in. For a
                        // down adapter both stay empty and the match test below fails.
                        if (n.OperationalStatus == OperationalStatus.Up)
                        {
                            // PhysicalAddress.ToString gives uppercase hex digits with no
                            // separators.
                            localMacAddress = n.GetPhysicalAddress().ToString();

                            foreach (UnicastIPAddressInformation uniAdderss in uniAddresses)
                            {
                                // Only the first IPv4 address of the adapter is used; IPv6 entries
                                // are skipped.
                                if (uniAdderss.Address.AddressFamily == AddressFamily.InterNetwork)
                                {
                                    localIpAddress = uniAdderss.Address.ToString();
                                    break;
                                }
                            }

                            if (string.IsNullOrWhiteSpace(localMacAddress) || string.IsNullOrWhiteSpace(localIpAddress))
                            {
                                localMacAddress = "";
                                localIpAddress = "";
                                continue;
                            }

                            // A 12-digit MAC is reformatted, for example AABBCCDDEEFF into
                            // AA-BB-CC-DD-EE-FF. The Equals comparison below is case-sensitive, so
                            // sPrimaryMAC must also be uppercase and dashed to match.
                            if (localMacAddress.Length == 12)
                            {
                                localMacAddress = localMacAddress.Substring(0, 2) + "-" + localMacAddress.Substring(2, 2) + "-" +
                                localMacAddress.Substring(4, 2) + "-" + localMacAddress.Substring(6, 2) + "-" + localMacAddress.Substring(8, 2) +
                                 "-" + localMacAddress.Substring(10, 2);
                            }
                        }

                        if ((!string.IsNullOrWhiteSpace(localMacAddress) && !string.IsNullOrWhiteSpace(localIpAddress)) &&
                            (DPMSettinInfo.sPrimaryMAC.Equals(localMacAddress)))
                        {
                            strOutputIP = localIpAddress.Trim();
                            break;
                        }
                    }
                }

                // An unparsable server address throws here, and the outer catch returns false.
                IPAddress iIpServerAddress = IPAddress.Parse(DPMSettinInfo.sDPMServerIP);

                _clientSocket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
                // The settings are in seconds and the socket options take milliseconds. A setting
                // of 0 means no timeout, so reads and writes could block indefinitely.
                _clientSocket.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.SendTimeout, DPMSettinInfo.UnicastSendTimeoutSec * 1000);
                _clientSocket.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReceiveTimeout, DPMSettinInfo.UnicastRecvTimeoutSec * 1000);

                if (!strOutputIP.Equals(string.Empty))
                {
                    _log.Info("bind: " + strOutputIP);
                    IPAddress iIpInterface = IPAddress.Parse(strOutputIP);
                    // Port 0 lets the OS pick the local port; only the local address is fixed.
                    _clientSocket.Bind(new IPEndPoint(iIpInterface, 0));
                }

                // Allows up to 10 connect attempts, 2 seconds apart, so an unreachable server
                // costs about 20 seconds plus each attempt's own connect time before false is
                // returned.
                int i = 0;
                while (i < 10){
                    try{
                        IPEndPoint endPoint = new IPEndPoint(iIpServerAddress,DPMSettinInfo.iBackupRestoreUnicastPort);
                        _clientSocket.Connect(endPoint);
                        _log.Info("Connect " + DPMSettinInfo.sDPMServerIP + ",times:" + i);
                        break;
                    }
                    catch (Exception ex){
                        _log.Error(ex);
                        _log.Error("Failed to Connect to" + DPMSettinInfo.sDPMServerIP + ", retry times:" + i);
                        i++;
                        System.Threading.Thread.Sleep(2000);
                    }
                }
                // i reaches 10 only when every attempt threw, because a successful Connect breaks
                // out before i is incremented.
                if (i >= 10)
                {
                    _log.Error("Connect to DPM Server timeout.");
                    return false;
                }
                #endregion

                return true;
            }
            catch (SocketException socErr)
            {
                _log.Error(socErr.ErrorCode + ":" + socErr.Message);
            }
            catch (System.Exception ex)
            {
                _log.Error(ex.Message);
            }
            return false;
        }

        /// <summary>
        /// Receive Data
        /// </summary>
        /// <param name="recvbytes">receive buffer</param>
        /// <param name="length">data length that should be received</param>
        /// <param name="recvOpCode">receive packet opcode</param>
        /// <returns></returns>
        private int ReceiveData(Byte[] recvbytes, int length, ushort recvOpCode)
        {
            int recvNum = 0;
            int wPos = 0;
            int receiveRemaining = length;
            int retLen = 0;

            // Returns 0 without reading when length is not positive or the buffer is too small,
            // for example a 2000-byte name against the 1024-byte buffers used by the callers.
            if (length <= 0 || recvbytes.Length < length)
            {
                _log.Error("ReceiveData parameter is invalid.");
                return retLen;
            }

            try
            {
                // A TCP Receive may return fewer bytes than requested, so each pass writes at wPos
                // and asks only for the bytes still missing. For example, a 48-byte request
                // answered by reads of 20 and then 28 bytes moves wPos to 20 and the remainder to
                // 28, then stops with 48.
                while (true)
                {
                    recvNum = _clientSocket.Receive(recvbytes, wPos, receiveRemaining, SocketFlags.None);
                    _log.Debug("Received " + recvNum + "bytes");
                    retLen += recvNum;

                    // Determination of receive data size
                    if (recvNum == receiveRemaining)
                    {
                        break;
                    }
                    else if(recvNum == 0)
                    {
                        // A zero-byte Receive means the peer closed the connection. The partial
                        // count is returned, so the caller's exact-length check fails.
                        _log.Error("Receive data size is zero.");
                        return retLen;
                    }

                    wPos += recvNum;
                    receiveRemaining -= recvNum;
                }
            }
            catch (SocketException socErr)
            {
                // Exceptions here, including receive timeouts, are only logged; the bytes counted
                // so far are returned.
                _log.Error(socErr.ErrorCode + ":" + socErr.Message);
            }
            catch (System.Exception ex)
            {
                _log.Error(ex.Message);
            }
            return retLen;
        }

        /// <summary>
        /// Send CTrl to DPM Server
        /// </summary>
        /// <param name="operationType"></param>
        /// <param name="iDispProgress"></param>
        /// <returns></returns>
        public UInt16 SendProgress(byte operationType, sbyte iDispProgress){

            // Returns 0, the same value as a timeout, when GetOperationInfo never connected or
            // SocketClose has already run.
            if (_clientSocket == null){
                _log.Info("Socket closed.");
                return 0;
            }

            Byte[] recvBytes = new Byte[1024];
            DPMPacket_Brcomc_Header header = new DPMPacket_Brcomc_Header();
            DPMPacket_Brcomc_PROGRESS progressInfo = new DPMPacket_Brcomc_PROGRESS();
            DPMPacket_Brcomc_Header sendHeader = new DPMPacket_Brcomc_Header();
            int recvLen = 0;
            int retryCounter = 0;

            // Makes up to ProgressToSvrRetryTimesForPE + 1 attempts. A good ACK breaks out with
            // retryCounter below that bound, which the timeout check after the loop relies on. For
            // example, with a setting of 3 the attempts use counters 0 to 3, and running out of
            // attempts leaves the counter at 4.
            for (retryCounter = 0; retryCounter <= DPMSettinInfo.ProgressToSvrRetryTimesForPE; retryCounter++)
            {
                // A set IsErrored flag ends the loop at once with retryCounter below the timeout
                // bound, so execution continues past the timeout check.
                if (MainForm.IsErrored)
                {
                    break;
                }
                try
                {
                    //Receive header and Did it check
                    progressInfo.usLastOpcode = 0;
                    progressInfo.ulDataSize = 8;
                    progressInfo.Status1 = 0;
                    progressInfo.Status2 = 0;
                    progressInfo.usOpcode = Brcomc_Opcode.OPCODE_PROGRESS_Type3;
                    progressInfo.Progress = 0;
                    // A value above 100 skips the send and falls through to the retry log and
                    // sleep, so it uses up every attempt and ends in 0. Negative values are sent
                    // unchanged.
                    if (iDispProgress <= 100)
                    {
                        progressInfo.Progress = iDispProgress;

                        //send progress
                        Byte[] myWriteBuffer = DPMUtils.Struct2Bytes<DPMPacket_Brcomc_PROGRESS>(progressInfo);
                        _clientSocket.Send(myWriteBuffer, myWriteBuffer.Length, SocketFlags.None);

                        // The reply must be a full 16-byte header; a short read is logged and the
                        // attempt is retried.
                        recvLen = this.ReceiveData(recvBytes, DPMBrcomcConst.BKRES_PACKET_HEADER_LENGTH, Brcomc_Opcode.OPCODE_PROGRESS_ACK_Type3);
                        if (recvLen != DPMBrcomcConst.BKRES_PACKET_HEADER_LENGTH)
                        {
                            _log.Error("Receive Progress head info failed =="+recvLen);
                        }
                        else
                        {
                            header = DPMUtils.Bytes2Struct<DPMPacket_Brcomc_Header>(recvBytes);
                            if (header.usOpcode == Brcomc_Opcode.OPCODE_PROGRESS_ACK_Type3)
                            {
                                ClearBytes(recvBytes);
                                // The 48-byte ACK body is read to clear it from the stream. Only a
                                // complete read counts as success and breaks the loop.
                                recvLen = this.ReceiveData(recvBytes, 48, header.usOpcode);
                                if (recvLen != 48)
                                {
                                    _log.Error("Receive Progress ACK failed =="+recvLen);
                                }
                                else
                                {
                                    break;
                                }
                            }
                            else if (header.usOpcode == Brcomc_Opcode.OPCODE_ERROR)
                            {
                                // ERROR and ABORT are returned immediately without reading a body,
                                // leaving the caller to act on the opcode.
                                return header.usOpcode;
                            }
                            else if (header.usOpcode == Brcomc_Opcode.OPCODE_ABORT)
                            {
                                return header.usOpcode;
                            }
                            else
                            {
                                // Any other opcode is logged and the attempt is retried after the
                                // sleep, with any body it carried left unread.
                                _log.Info(string.Format("Receive Opcode:{0}", header.usOpcode));
                            }
                        }
                    }
                }
                catch (SocketException socErr)
                {
                    _log.Error(socErr.ErrorCode + ":" + socErr.Message);
                }
                catch (System.Exception ex)
                {
                    _log.Error(ex.Message);
                }
                _log.Error(string.Format("SendProgress Failed. Retry {0}", retryCounter));
                // The sleep also follows the last failed attempt, just before the timeout check.
                System.Threading.Thread.Sleep(DPMSettinInfo.ProgressToSvrIntervalTimesForPE * 1000);
            }
            // timeout
            if (retryCounter == DPMSettinInfo.ProgressToSvrRetryTimesForPE + 1)
            {
                // Reached only when every attempt failed; 0 tells the caller that no
                // acknowledgement arrived.
                _log.Error("Send Progress To DPMsvr Failed Timeout.");
                return 0;
            }

            try
            {
                // Send DTDONE
                if (iDispProgress == 100)
                {
                    // Echoes the opcode of the last header received, normally the progress ACK.
                    sendHeader.usLastOpcode = header.usOpcode;
                    // The data-done packet is a header only, with no body.
                    sendHeader.ulDataSize = 0;
                    sendHeader.Status1 = 0;
                    sendHeader.Status2 = 0;
                    sendHeader.usOpcode = Brcomc_Opcode.OPCODE_DTDONE;
                    if (operationType == OPERATION_TYPE_RESTORE)
                    {
                        // Restore operations use the restore-specific data-done opcode instead of
                        // OPCODE_DTDONE.
                        sendHeader.usOpcode = Brcomc_Opcode.OPCODE_BKRES_CIFS_RSTR_DTDONE_Type3;
                    }
                    
                    Byte[] myWriteBuffer = DPMUtils.Struct2Bytes<DPMPacket_Brcomc_Header>(sendHeader);
                    _clientSocket.Send(myWriteBuffer, myWriteBuffer.Length, SocketFlags.None);
                    _log.Info("Send DTDone");

                    //Receive DTD ACK
                    ClearBytes(recvBytes);
                    // The reply header is parsed from whatever arrived. Because the buffer was
                    // cleared first, a missing reply yields opcode 0.
                    recvLen = this.ReceiveData(recvBytes, DPMBrcomcConst.BKRES_PACKET_HEADER_LENGTH, Brcomc_Opcode.OPCODE_PROGRESS_ACK_Type3);
                    header = DPMUtils.Bytes2Struct<DPMPacket_Brcomc_Header>(recvBytes);
                    // Both acknowledgement opcodes are accepted, and any other is only logged. In
                    // every case the opcode is returned to the caller.
                    if (header.usOpcode == Brcomc_Opcode.OPCODE_DTDACK)
                    {
                        _log.Info("Receive OPCODE_DTDACK");
                    }
                    else if (header.usOpcode == Brcomc_Opcode.OPCODE_BKRES_CIFS_RSTR_DTDACKEPE_Type3)
                    {
                        _log.Info("Receive OPCODE_BKRES_UNI_RSTR_DTDACKEPE");
                    }
                    else
                    {
                        _log.Info(string.Format("Receive Opcode:{0}", header.usOpcode));
                    }
                }
                // For progress below 100 this is the opcode of the ACK header; at 100 it is the
                // opcode of the reply to the data-done packet.
                return header.usOpcode;
            }
            catch (SocketException socErr)
            {
                _log.Error(socErr.ErrorCode + ":" + socErr.Message);
            }
            catch (System.Exception ex)
            {
                _log.Error(ex.Message);
            }
            _log.Error("SendProgress failed.");
            return 0;
        }

        /// <summary>
        /// Clear Bytes
        /// </summary>
        /// <param name="bytes"></param>
        private void ClearBytes(byte[] bytes)
        {
            // Zeroes every element, not only the part the last read used.
            for (int i = 0; i < bytes.Length; i++)
            {
                bytes[i] = 0;
            }
        }

        /// <summary>
        /// Send Error Packet to DPMServer
        /// </summary>
        /// <param name="recvOpcode"></param>
        /// <param name="ErrorNo"></param>
        /// <param name="StrError"></param>
        public void SendErrorPacket(ushort recvOpcode, uint ErrorNo, string StrError)
        {
            _log.Debug("SendErrorPacket Start");
            Byte[] myBytes = new Byte[1];

            // An ERROR or ABORT received from the server is never answered with another error
            // packet.
            if (recvOpcode == Brcomc_Opcode.OPCODE_ERROR ||
                                recvOpcode == Brcomc_Opcode.OPCODE_ABORT)
            {
                _log.Info("Send ErrorPacket Skip.");
                return;
            }

            int StrErrLen = StrError.Length;

            try
            {
                DPMPacket_Brcomc_Header myHeader = new DPMPacket_Brcomc_Header();

                myHeader.usOpcode = Brcomc_Opcode.OPCODE_ERROR;
                if (recvOpcode != 0)
                {
                    myHeader.usLastOpcode = recvOpcode;
                }
                else
                {
                    myHeader.usLastOpcode = 0;
                }

                // The message is encoded as UTF-8, so its byte count, not its character count,
                // sets the lengths below.
                byte[] denialMessage = Encoding.UTF8.GetBytes(StrError);
                // ulDataSize counts the 39-byte fixed part plus the message but not the 16-byte
                // header. For example, "Received operation info header failed." is 38 bytes, which
                // gives ulDataSize 77 and a buffer of 93 bytes.
                myHeader.ulDataSize = (uint)(DPMBrcomcConst.BKRES_PACKET_DENIAL_LENGTH + denialMessage.Length);
                myHeader.Status1 = 0;
                myHeader.Status2 = 0;

                Byte[] ComponentType = System.Text.Encoding.UTF8.GetBytes("BrcomcPE");
                Byte[] MachineType = System.Text.Encoding.UTF8.GetBytes("XXX XX XXXX");

                DPMPacket_Brcomc_Error myError = new DPMPacket_Brcomc_Error();

                myError.usErrorLine = 0;
                myError.ulErrorNo = ErrorNo;
                myError.ulErrorType = 0;
                myError.ulMessageLength = (uint)(denialMessage.Length);
                //***** End of Variable Decleration *****

                myBytes = new byte[DPMBrcomcConst.BKRES_PACKET_HEADER_LENGTH + myHeader.ulDataSize];

                //Send my Message
                DPMUtils.Struct2Bytes<DPMPacket_Brcomc_Header>(myHeader).CopyTo(myBytes, 0);
                // Layout: header at 0 to 15, component type from 16 in a 10-byte field, machine
                // type from 26 in a 12-byte field, error struct from 38, and message from 55 (16 +
                // 39). Unused bytes in the fields stay zero, and the serialized error struct must
                // fit within bytes 38 to 54.
                ComponentType.CopyTo(myBytes, DPMBrcomcConst.BKRES_ERR_PACKET_ERR_FILE_OFFSET);
                MachineType.CopyTo(myBytes, DPMBrcomcConst.BKRES_ERR_PACKET_FILE_DATA_OFFSET);
                DPMUtils.Struct2Bytes<DPMPacket_Brcomc_Error>(myError).CopyTo(myBytes, DPMBrcomcConst.BKRES_ERR_PACKET_ERR_DATA_OFFSET);
                denialMessage.CopyTo(myBytes, DPMBrcomcConst.BKRES_ERR_PACKET_MESSAGE_DATA_OFFSET);

                // The whole packet is sent in one call; a failure is only logged, and the caller
                // is not told.
                _clientSocket.Send(myBytes, myBytes.Length, SocketFlags.None);
            }
            catch (SocketException socErr)
            {
                _log.Error(socErr.ErrorCode + ":" + socErr.Message);
                _log.Error("SendErrorPacket failed.");
                return;
            }
            catch (System.Exception ex)
            {
                _log.Error(ex.Message);
                _log.Error("SendErrorPacket failed.");
                return;
            }
            _log.Info("Send Error Packet Sucessfully.");
            return;
        }

        /// <summary>
        /// Close Socket
        /// </summary>
        public void SocketClose()
        {
            // Does nothing when no socket exists, so calling it twice is harmless.
            if (_clientSocket != null)
            {
                try
                {
                    // Shutdown ends both directions before Close. The finally block closes and
                    // nulls the field even if Shutdown throws, which lets SendProgress detect the
                    // closed state; exception types other than SocketException still propagate
                    // after it runs.
                    _clientSocket.Shutdown(SocketShutdown.Both);
                }
                catch (SocketException socErr)
                {
                    _log.Error(socErr.ErrorCode + ":" + socErr.Message);
                    _log.Error("Socket Close Failed.");
                    return;
                }
                finally
                {
                    _clientSocket.Close();
                    _clientSocket = null;
                }
                _log.Info("Close Socket.");
            }
        }
    }
}
