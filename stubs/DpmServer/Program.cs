/*
 * Stands in for the deployment management server, the peer that CaltetixDpmCommand talks to
 * on TCP 26500 (a plain stand-in: it commands no machines, it keeps their records). Per
 * connection: the login (charset answer, then the result), then one request after another (old-API
 * 9-byte header, or the 32-byte new-API header with its request code), each answered with an OK
 * header and the body its processor's UnPack reads, or an error header with "E<code>:<text>";
 * logout (10000) ends the connection.
 * Usage: mono DpmServer.exe [--port N] [--data file.xml] [--save file.xml]  (listens on 127.0.0.1 only)
 *   --port  default: the data file's Settings/@Port, else 26500
 *   --data  the data file to load (default: dpmserver.xml beside the program)
 *   --save  write the store back to this file after every change
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace DpmServer
{
    partial class Server
    {
        Store db;
        string savePath;
        int lockSeq;
        string lockHolder;   // the lock id handed out by Lock (52), held until UnLock or disconnect

        static int Main(string[] args)
        {
            string data = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "dpmserver.xml"), save = null;
            int port = 0;
            for (int i = 0; i + 1 < args.Length; i += 2)
                switch (args[i])
                {
                    case "--port": port = int.Parse(args[i + 1]); break;
                    case "--data": data = args[i + 1]; break;
                    case "--save": save = args[i + 1]; break;
                    default: Console.Error.WriteLine("unknown option " + args[i]); return 2;
                }
            var s = new Server { db = Store.Load(data), savePath = save };
            port = port != 0 ? port : s.db.Settings.I("Port") != 0 ? s.db.Settings.I("Port") : 26500;
            var l = new TcpListener(IPAddress.Loopback, port);
            l.Start();
            Console.WriteLine("DpmServer listening on 127.0.0.1:{0}, data {1}", port, data);
            while (true)
            {
                var c = l.AcceptTcpClient();
                new Thread(() => s.Serve(c)) { IsBackground = true }.Start();
            }
        }

        /// <summary>One client connection: login, then requests until logout or close.</summary>
        void Serve(TcpClient client)
        {
            var w = new Wire(client.GetStream(), client.Client);
            var conn = new Conn();
            try
            {
                // Login: i32 len, i16 0, u8, i16, i16 version, 4+4 bytes of IPv4 addresses.
                w.Raw(19);
                int cs = db.Settings.I("Charset");
                cs = cs == 0 ? 3 : cs;
                w.Enc = Encoding.GetEncoding(cs == 1 ? "Shift_JIS" : cs == 2 ? "euc-jp" : "ISO-8859-1");
                Send(client, w.W16(cs).Take());
                string user = w.S(), pw = w.ES();
                bool ok = (db.Settings["ManagerId"] == "" || user == db.Settings["ManagerId"])
                       && (db.Settings["ManagerPassword"] == "" || pw == db.Settings["ManagerPassword"]);
                Send(client, w.W(13).W16(0).W8(1).W16(0).W16(0x0600).W16(ok ? 0 : 1).W(ok ? 0 : -102).Take());
                Log("login {0} {1}", user, ok ? "ok" : "refused");
                if (!ok) return;
                while (true)
                {
                    w.Raw(4);
                    short id = w.I16();
                    w.Raw(3);
                    if (id == 10000)
                    {
                        w.Raw(2);
                        Send(client, w.W(11).W16(10000).W8(1).W16(0).W16(0).W(0).Take());
                        Log("logout");
                        return;
                    }
                    w.Old = id != 63;
                    int code = id;
                    if (!w.Old) { w.Raw(5); code = w.I16(); w.Raw(16); }
                    Handle(client, w, conn, code);
                }
            }
            catch (EndOfStreamException) { }
            catch (IOException) { }
            catch (SocketException) { }
            finally
            {
                lock (db)
                {
                    if (conn.LockId != null && conn.LockId == lockHolder) lockHolder = null;
                    db.Pollers.Remove(conn.Polling);
                }
                client.Close();
            }
        }

        void Handle(TcpClient client, Wire w, Conn conn, int code)
        {
            Action<Wire, Conn> h;
            (w.Old ? Old : New).TryGetValue(code, out h);
            string err = null;
            int errCode = 0;
            lock (db)
            {
                try
                {
                    db.Tick();
                    if (h == null) throw new DpmError(99, "request " + (w.Old ? "" : "63/") + code + " is not supported");
                    h(w, conn);
                    if (savePath != null) db.Save(savePath);
                }
                catch (DpmError e) { err = e.Message; errCode = e.Code; }
                catch (Exception e) when (!(e is IOException || e is SocketException)) { err = e.Message; errCode = 99; }
            }
            var body = w.Take();
            if (err != null) { w.Drain(50); body = new byte[0]; }
            Log("{0}{1} {2}", w.Old ? "" : "63/", code, err ?? "ok");
            // Old API: i16, u8, i16, bool result [, i32 detail, s32 text]; new API: 32 bytes with
            // the result in the front block's request-type field [, s text].
            if (w.Old) w.W16(0).W8(1).W16(0).WB(err == null);
            else w.W(27).W16(63).W8(1).W16(0).W8(0).W16(0x0600).W16(18).W16(err == null ? 0 : 1).W(0).W(0).W(0).W(0);
            if (err != null)
            {
                if (w.Old) w.W(errCode);
                w.T("E" + errCode + ":" + err.Replace(':', ' '));
            }
            w.Out.Write(body, 0, body.Length);
            Send(client, w.Take());
        }

        static void Send(TcpClient c, byte[] b) { c.GetStream().Write(b, 0, b.Length); }
        static void Log(string f, params object[] a) { Console.WriteLine(DateTime.Now.ToString("HH:mm:ss ") + f, a); }

        /// <summary>What the server keeps for one client connection.</summary>
        class Conn
        {
            public string LockId;
            public List<string> Polling;
            public int AuCursor;
        }
    }
}
