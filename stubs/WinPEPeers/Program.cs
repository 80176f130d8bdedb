/*
 * Stand-in for the management server's two WinPE peers:
 *  - BootNic (TCP 26502): answers a machine's TRY packet with ACK and the job's operation type.
 *  - backup/restore, "Bkressvc" (TCP 26501): answers CMDENQ with the job (OPINFO: command, disks,
 *    image names, CIFS account, password and share) or with a scenario ERROR, takes the client's
 *    ready packet, acknowledges its progress reports and each disk's data-done packet, and can
 *    cancel the job (ABORT) at a given progress.
 * Listens on 127.0.0.1 only. Usage: mono WinPEPeers.exe <job file> <journal file>
 * Job file, key=value lines: Operation (none|probe|backup|restore), Disks (1,2), Images
 * (disk1.wim,disk2.wim), Account, Password, Share, Compress (0|1), Error (CMDENQ is answered with
 * this scenario error), CancelAt (the first progress report at or above this percent is answered
 * with ABORT), BootNicPort, BkresPort, Lifetime (seconds until the peers stop, default 600).
 * Every packet received and every decision is written to the journal, one line each.
 * The wire values are the program's own (DPMWinPEDesktop.Consts); all integers are little-endian.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using DPMWinPEDesktop.Consts;

namespace WinPEPeers
{
    static class Program
    {
        static Dictionary<string, string> _job = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        static string _journal;
        static readonly object _lock = new object();
        static readonly Encoding _sjis = Encoding.GetEncoding("shift-jis");

        static string Job(string key, string def)
        {
            string v;
            return _job.TryGetValue(key, out v) && v != "" ? v : def;
        }

        static void Log(string line)
        {
            lock (_lock) File.AppendAllText(_journal, line + "\n");
        }

        static int Main(string[] args)
        {
            if (args.Length < 2)
            {
                Console.Error.WriteLine("usage: WinPEPeers.exe <job file> <journal file>");
                return 2;
            }
            foreach (var line in File.ReadAllLines(args[0]))
            {
                int i = line.IndexOf('=');
                if (i > 0 && !line.StartsWith("#")) _job[line.Substring(0, i).Trim()] = line.Substring(i + 1).Trim();
            }
            _journal = args[1];

            var bootNic = new TcpListener(IPAddress.Loopback, int.Parse(Job("BootNicPort", DPMDefaultPortInfo.BOOTNICPort.ToString())));
            var bkres = new TcpListener(IPAddress.Loopback, int.Parse(Job("BkresPort", DPMDefaultPortInfo.BackupRestoreUnicastPort.ToString())));
            bootNic.Start();
            bkres.Start();
            new Thread(() => Serve(bootNic, BootNic)) { IsBackground = true }.Start();
            new Thread(() => Serve(bkres, Bkres)) { IsBackground = true }.Start();
            Log(string.Format("LISTENING bootnic={0} bkres={1}", ((IPEndPoint)bootNic.LocalEndpoint).Port, ((IPEndPoint)bkres.LocalEndpoint).Port));
            Thread.Sleep(int.Parse(Job("Lifetime", "600")) * 1000);
            return 0;
        }

        static void Serve(TcpListener listener, Action<BinaryReader, BinaryWriter> session)
        {
            while (true)
            {
                using (var client = listener.AcceptTcpClient())
                using (var stream = client.GetStream())
                {
                    try
                    {
                        // Replies are buffered and sent whole at Flush: BootNic reads its answer with one Receive.
                        session(new BinaryReader(stream), new BinaryWriter(new BufferedStream(stream)));
                    }
                    catch (EndOfStreamException)
                    {
                        Log("CLOSED");
                    }
                    catch (IOException ex)
                    {
                        Log("CLOSED " + ex.Message);
                    }
                }
            }
        }

        static byte OperationByte()
        {
            switch (Job("Operation", "none").ToLowerInvariant())
            {
                case "probe": return DPMBootNicConst.SNR_PROBE;
                case "backup": return DPMBootNicConst.SNR_BACKUP;
                case "restore": return DPMBootNicConst.SNR_RESTORE;
                default: return DPMBootNicConst.SNR_NONE;
            }
        }

        // BootNic: 16 bytes each way: uint opcode, 6-byte MAC, operation type, 5 pad bytes.
        static void BootNic(BinaryReader r, BinaryWriter w)
        {
            uint opcode = r.ReadUInt32();
            byte[] mac = r.ReadBytes(6);
            byte type = r.ReadByte();
            r.ReadBytes(5);
            Log(string.Format("BOOTNIC op={0} mac={1} type={2}", opcode, BitConverter.ToString(mac), type));
            byte answer = OperationByte();
            bool ack = opcode == DPMBootNicConst.OPCODE_BOOTNIC_TRY && answer != DPMBootNicConst.SNR_NONE;
            w.Write(ack ? DPMBootNicConst.OPCODE_BOOTNIC_ACK : DPMBootNicConst.OPCODE_BOOTNIC_NACK);
            w.Write(mac);
            w.Write(ack ? answer : (byte)0);
            w.Write(new byte[5]);
            w.Flush();
            Log(ack ? "SENT BOOTNIC_ACK type=" + answer : "SENT BOOTNIC_NACK");
        }

        static void Header(BinaryWriter w, ushort opcode, ushort last, uint size)
        {
            w.Write(opcode);
            w.Write(last);
            w.Write(size);
            w.Write(0u);
            w.Write(0u);
        }

        static void Block(BinaryWriter w, byte[] data)
        {
            w.Write(data.Length);
            w.Write(data);
        }

        // Backup/restore: one connection carries one job from CMDENQ to the client's close.
        static void Bkres(BinaryReader r, BinaryWriter w)
        {
            ushort op = r.ReadUInt16(), last = r.ReadUInt16();
            uint size = r.ReadUInt32();
            r.ReadBytes(8);
            byte[] mac = r.ReadBytes(6);
            byte isWinPE = r.ReadByte(), support = r.ReadByte();
            string model = _sjis.GetString(r.ReadBytes(r.ReadInt32()));
            string serial = _sjis.GetString(r.ReadBytes(r.ReadInt32()));
            Log(string.Format("CMDENQ op={0} mac={1} winpe={2} support={3} model={4} serial={5}",
                op, BitConverter.ToString(mac), isWinPE, support, model, serial));
            if (op != Brcomc_Opcode.OPCODE_CMDENQ)
            {
                Log("UNEXPECTED first opcode " + op);
                return;
            }

            string error = Job("Error", "");
            if (error != "")
            {
                // Scenario error: header, 39-byte denial block (message length at 32), message.
                byte[] message = _sjis.GetBytes(error);
                Header(w, Brcomc_Opcode.OPCODE_ERROR, op, (uint)(DPMBrcomcConst.BKRES_PACKET_DENIAL_LENGTH + message.Length));
                var denial = new byte[DPMBrcomcConst.BKRES_PACKET_DENIAL_LENGTH];
                Encoding.ASCII.GetBytes("DpmServer").CopyTo(denial, 0);
                BitConverter.GetBytes((uint)message.Length).CopyTo(denial, 32);
                w.Write(denial);
                w.Write(message);
                w.Flush();
                Log("SENT ERROR " + error);
                Follow(r, w, false);
                return;
            }

            bool restore = OperationByte() == DPMBootNicConst.SNR_RESTORE;
            uint[] disks = Job("Disks", "1").Split(',').Select(s => uint.Parse(s.Trim())).ToArray();
            string[] images = Job("Images", string.Join(",", disks.Select(d => "disk" + d + ".wim"))).Split(',');
            var body = new MemoryStream();
            var bw = new BinaryWriter(body);
            var info = new byte[48];
            BitConverter.GetBytes(restore ? OperationConst.Restore : OperationConst.Backup).CopyTo(info, 0);
            BitConverter.GetBytes((uint)disks.Length).CopyTo(info, 16);
            info[28] = Job("Compress", "1") == "1" ? OperationConst.COMPRESS : OperationConst.UNCOMPRESS;
            bw.Write(info);
            for (int i = 0; i < disks.Length; i++)
            {
                byte[] name = _sjis.GetBytes(images[i].Trim());
                bw.Write(0u);
                bw.Write(0u);
                bw.Write(disks[i]);
                bw.Write(0u);
                bw.Write((uint)name.Length);
                bw.Write(0u);
                bw.Write(name);
            }
            Block(bw, _sjis.GetBytes(Job("Account", "dpmuser")));
            Block(bw, Encoding.UTF8.GetBytes(Job("Password", "dpmpass")));
            Block(bw, _sjis.GetBytes(Job("Share", @"\\127.0.0.1\dpmshare")));
            bw.Flush();
            Header(w, Brcomc_Opcode.OPCODE_OPINFO, op, (uint)body.Length);
            w.Write(body.ToArray());
            w.Flush();
            Log(string.Format("SENT OPINFO command={0} disks={1} images={2} compress={3}",
                restore ? OperationConst.Restore : OperationConst.Backup, string.Join(",", disks), string.Join(",", images), info[28]));

            // Ready: the client sends the first 16 bytes of its CMDENQ with a new opcode.
            op = r.ReadUInt16();
            last = r.ReadUInt16();
            r.ReadBytes(12);
            if (op == Brcomc_Opcode.OPCODE_BKRDYENQ)
            {
                Log("BKRDYENQ last=" + last);
                Header(w, Brcomc_Opcode.OPCODE_BKRDY, op, 48);
                w.Write(new byte[48]);
                w.Flush();
                Log("SENT BKRDY");
            }
            else if (op == Brcomc_Opcode.OPCODE_RESTORERDYENQ)
            {
                Log("RESTORERDYENQ last=" + last);
            }
            else
            {
                Log("UNEXPECTED ready opcode " + op);
            }
            Follow(r, w, restore);
        }

        // Progress, data-done and error packets until the client closes the connection.
        static void Follow(BinaryReader r, BinaryWriter w, bool restore)
        {
            int cancelAt = int.Parse(Job("CancelAt", "-1"));
            int done = 0;
            while (true)
            {
                ushort op = r.ReadUInt16(), last = r.ReadUInt16();
                uint size = r.ReadUInt32();
                r.ReadBytes(8);
                if (op == Brcomc_Opcode.OPCODE_PROGRESS_Type3)
                {
                    byte[] data = r.ReadBytes((int)size);
                    sbyte percent = (sbyte)data[0];
                    Log("PROGRESS " + percent);
                    if (cancelAt >= 0 && percent >= cancelAt)
                    {
                        cancelAt = -1;
                        Header(w, Brcomc_Opcode.OPCODE_ABORT, op, 0);
                        w.Flush();
                        Log("SENT ABORT");
                        continue;
                    }
                    Header(w, Brcomc_Opcode.OPCODE_PROGRESS_ACK_Type3, op, 48);
                    w.Write(new byte[48]);
                    w.Flush();
                }
                else if (op == Brcomc_Opcode.OPCODE_DTDONE || op == Brcomc_Opcode.OPCODE_BKRES_CIFS_RSTR_DTDONE_Type3)
                {
                    r.ReadBytes((int)size);
                    done++;
                    Log(string.Format("DTDONE op={0} last={1} count={2}", op, last, done));
                    Header(w, restore ? Brcomc_Opcode.OPCODE_BKRES_CIFS_RSTR_DTDACKEPE_Type3 : Brcomc_Opcode.OPCODE_DTDACK, op, 0);
                    w.Flush();
                }
                else if (op == Brcomc_Opcode.OPCODE_ERROR)
                {
                    byte[] data = r.ReadBytes((int)size);
                    uint no = BitConverter.ToUInt32(data, 28);
                    uint length = BitConverter.ToUInt32(data, 32);
                    Log(string.Format("ERROR last={0} no=0x{1:X} component={2} msg={3}", last, no,
                        Encoding.ASCII.GetString(data, 0, 10).TrimEnd('\0'), Encoding.UTF8.GetString(data, 39, (int)length)));
                }
                else
                {
                    r.ReadBytes((int)Math.Min(size, 4096));
                    Log(string.Format("UNEXPECTED op={0} last={1} size={2}", op, last, size));
                }
            }
        }
    }
}
