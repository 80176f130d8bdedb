/*
 * Runs one LibAPI session against the handler URL given on the command line: session start (the
 * server version), server info (command 1), one computer's data (command 3, when its UUID and MAC
 * are given) and session end (command 11).
 * Usage: mono LibAPIClient.exe http://127.0.0.1:8080/LibAPI.ashx [UUID MAC]
 */
using System;
using System.Collections.Generic;

namespace LibAPIClient
{
    /// <summary>
    /// Main opens a session, prints each field the two readers return, and closes the session. The
    /// readers consume a LibAPIReply strictly in wire order, so each must read every field, kept or
    /// not, to leave the position at the next one. Exit code 2 means bad usage, 1 an error reply,
    /// and 0 success.
    /// </summary>
    public static class Program
    {
        public static int Main(string[] args)
        {
            // One argument runs only start, server info and end, and three add the computer query;
            // any other count stops before the server is contacted.
            if (args.Length != 1 && args.Length != 3)
            {
                Console.Error.WriteLine("usage: LibAPIClient.exe URL [UUID MAC]");
                return 2;
            }
            try
            {
                LibAPISession session = new LibAPISession(args[0]);
                Console.WriteLine("session start: " + session.Start());

                foreach (KeyValuePair<string, object> field in ReadServerInfo(session.Call(1)))
                {
                    Console.WriteLine("server {0}: {1}", field.Key, field.Value);
                }

                if (args.Length == 3)
                {
                    LibAPIReply reply = session.Call(3, new LibAPIRequest().Int(1).Utf(args[1]).Utf(args[2]).Bool(true).Bool(true));
                    // The reply starts with a record count, and the records follow back to back,
                    // so one misread field in ReadComputer shifts every later record.
                    for (int n = reply.Int(); n > 0; n--)
                    {
                        foreach (KeyValuePair<string, object> field in ReadComputer(reply))
                        {
                            Console.WriteLine("computer {0}: {1}", field.Key, field.Value is List<string> ? string.Join(", ", (List<string>)field.Value) : field.Value);
                        }
                    }
                }

                session.End();
                Console.WriteLine("session end");
                return 0;
            }
            catch (LibAPIException e)
            {
                // Only error replies are caught here; network or short-reply exceptions propagate,
                // and in either case End is skipped.
                Console.Error.WriteLine("error " + e.Message);
                return 1;
            }
        }

        /// <summary>The reply of command 1 after its leading 0.</summary>
        public static Dictionary<string, object> ReadServerInfo(LibAPIReply r)
        {
            Dictionary<string, object> info = new Dictionary<string, object>();
            // Call has already consumed the status 0, so this is a further int32 that is read and
            // discarded to reach the count.
            r.Int();
            info["count"] = r.Int();
            info["name"] = r.Utf();
            info["ip"] = r.Utf();
            info["version name"] = r.Utf();
            info["version"] = r.Utf();
            info["machine uuid"] = r.Utf();
            int type = r.Int();
            // The type decides the wire layout: 110 is followed by a string, and any other value
            // by an int32. Reading the wrong one would misalign every later field.
            info["trial"] = type == 110 ? "expired (" + r.Utf() + ")" : (object)r.Int();
            return info;
        }

        /// <summary>One computer record of command 3's reply.</summary>
        public static Dictionary<string, object> ReadComputer(LibAPIReply r)
        {
            Dictionary<string, object> c = new Dictionary<string, object>();
            c["uuid"] = r.Utf();
            c["mac"] = r.Utf();
            c["error"] = r.Int();
            c["error message"] = r.Utf();
            // A record with a nonzero error ends after its message, so the next record starts
            // right after it.
            if ((int)c["error"] != 0) return c;
            foreach (string name in new[] { "group", "group path", "computer name", "host name", "ipv4", "ipv6", "kernel id", "kernel name" })
            {
                c[name] = r.Utf();
            }
            // These unlabelled int32 fields are read only to move past them.
            r.Int();
            r.Int();
            c["status"] = r.Int();
            c["op error"] = r.Int();
            c["op error message"] = r.Utf();
            c["power"] = r.Int();
            c["agent"] = r.Bool();
            c["au status"] = r.Int();
            r.Int();
            r.Int();
            c["arch"] = r.Int();
            c["os type"] = r.Int();
            foreach (string name in new[] { "os name", "os version", "os language", "service pack", "sp version" })
            {
                c[name] = r.Utf();
            }
            c["agent type"] = r.Int();
            c["update time"] = r.Utf();
            c["scenario"] = r.Utf();
            // Strings reads an int32 count and then that many short strings; Main joins the
            // resulting list with commas.
            c["applications"] = r.Strings();
            c["hotfixes"] = r.Strings();
            c["computer name changed"] = r.Bool();
            c["network"] = r.Bool();
            c["gateway"] = r.Utf();
            c["subnet mask"] = r.Utf();
            return c;
        }
    }
}
