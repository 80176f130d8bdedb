/*
 * Stand-in for the agent on a managed machine, the peer that DPMEnvCheck's network check
 * connects to at the ShutdownReboot port. It listens on one loopback address (127.0.0.0/8 only)
 * and port until it is stopped, reads the 12-byte enquiry each connection sends (three 32-bit
 * little-endian words: event flag, count, message flag), and appends one line per enquiry to
 * the log file:
 *     ManagedClient.exe <loopback address> <port> <log file>
 * A line "listening <address>:<port>" is written to the log once the port is open.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;

namespace ManagedClient
{
    static class Program
    {
        static int Main(string[] args)
        {
            IPAddress address;
            int port;
            if (args.Length != 3 || !IPAddress.TryParse(args[0], out address) || !int.TryParse(args[1], out port))
            {
                Console.Error.WriteLine("usage: ManagedClient.exe <loopback address> <port> <log file>");
                return 2;
            }
            if (!IPAddress.IsLoopback(address))
            {
                Console.Error.WriteLine("ManagedClient: only loopback addresses are served: " + address);
                return 2;
            }
            string log = args[2];

            TcpListener listener = new TcpListener(address, port);
            listener.Start();
            File.AppendAllText(log, "listening " + address + ":" + port + Environment.NewLine);
            while (true)
            {
                using (TcpClient client = listener.AcceptTcpClient())
                {
                    string from = client.Client.RemoteEndPoint.ToString();
                    client.ReceiveTimeout = 5000;
                    byte[] buf = new byte[12];
                    int got = 0;
                    try
                    {
                        NetworkStream stream = client.GetStream();
                        int n;
                        while (got < buf.Length && (n = stream.Read(buf, got, buf.Length - got)) > 0)
                        {
                            got += n;
                        }
                    }
                    catch (IOException)
                    {
                    }
                    string line = got == buf.Length
                        ? string.Format("enquiry from {0}: event={1} count={2} msgflag={3}", from,
                            BitConverter.ToUInt32(buf, 0), BitConverter.ToUInt32(buf, 4), BitConverter.ToUInt32(buf, 8))
                        : string.Format("connection from {0}: {1} byte(s), no complete enquiry", from, got);
                    File.AppendAllText(log, line + Environment.NewLine);
                }
            }
        }
    }
}
