/*
 * Stands in for the byte layer of the management server: the peer of CaltetixDpmCommand's Connection. Reads the
 * request fields as CaltetixDpmCommand's Write* methods put them (big-endian, strings with a u16 length in the
 * session charset, passwords XORed with 0x98) and writes the reply fields as CaltetixDpmCommand's Read* methods
 * take them. Replies are built in a buffer so a handler that fails sends an error header instead.
 * Get/Put walk a schema ("t:Name" tokens) to read a request into a record or write a record out:
 *   i int, h short, b bool, S string (reply: s32 on the old API, s on the new), P parameter string
 *   (s32 both ways), U UTF-8 string, L:X list of S (stored "a|b"),
 *   T<parts>:X list of tuples of S/P/U/i/b (stored "a^1|b^2"); '?' marks a field left out when
 *   the caller passes opt=false.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Text;

namespace DpmServer
{
    class Wire
    {
        readonly Stream inp;
        readonly Socket sock;
        public MemoryStream Out = new MemoryStream();
        public Encoding Enc = Encoding.GetEncoding("ISO-8859-1");
        public bool Old;   // the current request is an old-API one (reply strings are s32)

        public Wire(Stream s, Socket k) { inp = s; sock = k; }

        public byte[] Raw(int n)
        {
            var b = new byte[n];
            for (int i = 0, k; i < n; i += k)
                if ((k = inp.Read(b, i, n - i)) <= 0) throw new EndOfStreamException();
            return b;
        }
        public int I32() { var b = Raw(4); return b[0] << 24 | b[1] << 16 | b[2] << 8 | b[3]; }
        public short I16() { var b = Raw(2); return (short)(b[0] << 8 | b[1]); }
        public byte U8() { return Raw(1)[0]; }
        public bool B() { return U8() != 0; }
        public string S() { return Enc.GetString(Raw((ushort)I16())); }
        public string S32() { int n = I32(); if (n < 0) throw new InvalidDataException(); return Enc.GetString(Raw(n)); }
        public string U() { return Encoding.UTF8.GetString(Raw((ushort)I16())); }
        public string ES() { var b = Raw((ushort)I16()); for (int i = 0; i < b.Length; i++) b[i] ^= 0x98; return Enc.GetString(b); }
        public List<string> Ss() { return Enumerable.Range(0, I32()).Select(i => S()).ToList(); }

        /// <summary>Reads whatever the client sends until it has been idle for a moment.</summary>
        public byte[] Drain(int idleMs)
        {
            var m = new MemoryStream();
            var b = new byte[4096];
            while (sock.Poll(idleMs * 1000, SelectMode.SelectRead) && sock.Available > 0)
                m.Write(b, 0, inp.Read(b, 0, Math.Min(b.Length, sock.Available)));
            return m.ToArray();
        }

        public Wire W(int v) { Out.Write(new[] { (byte)(v >> 24), (byte)(v >> 16), (byte)(v >> 8), (byte)v }, 0, 4); return this; }
        public Wire W16(int v) { Out.WriteByte((byte)(v >> 8)); Out.WriteByte((byte)v); return this; }
        public Wire W8(int v) { Out.WriteByte((byte)v); return this; }
        public Wire WB(bool v) { return W8(v ? 1 : 0); }
        public Wire WS(string s) { var b = Enc.GetBytes(s ?? ""); W16(b.Length); Out.Write(b, 0, b.Length); return this; }
        public Wire WS32(string s) { var b = Enc.GetBytes(s ?? ""); W(b.Length); Out.Write(b, 0, b.Length); return this; }
        public Wire WU(string s) { var b = Encoding.UTF8.GetBytes(s ?? ""); W16(b.Length); Out.Write(b, 0, b.Length); return this; }
        public Wire WU32(string s) { var b = Encoding.UTF8.GetBytes(s ?? ""); W(b.Length); Out.Write(b, 0, b.Length); return this; }
        /// <summary>A reply string as CaltetixDpmCommand's ReadString(IsOldApi) takes it.</summary>
        public Wire T(string s) { return Old ? WS32(s) : WS(s); }
        /// <summary>A reply UTF-8 string as CaltetixDpmCommand's ReadUTF8(IsOldApi) takes it.</summary>
        public Wire TU(string s) { return Old ? WU32(s) : WU(s); }
        public Wire Ts(IEnumerable<string> l) { var a = l.ToList(); W(a.Count); a.ForEach(s => T(s)); return this; }
        /// <summary>8 bytes, low 32 bits first, as CaltetixDpmCommand's ReadInt64 takes them.</summary>
        public Wire W64(long v) { return W((int)v).W((int)(v >> 32)); }

        public byte[] Take() { var b = Out.ToArray(); Out.SetLength(0); return b; }

        // ---- schema walk ----
        internal static IEnumerable<string[]> Tokens(string schema)
        {
            return schema.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries).Select(t => t.Split(':'));
        }

        public void Get(string schema, Rec r, string pre = "", bool opt = true)
        {
            foreach (var t in Tokens(schema))
            {
                string ty = t[0].TrimStart('?'), k = pre + t[1];
                if (ty != t[0] && !opt) continue;
                if (ty[0] == 'L') r[k] = string.Join("|", Ss());
                else if (ty[0] == 'T') r[k] = string.Join("|", Enumerable.Range(0, I32()).Select(i => string.Join("^", ty.Trim('T', '(', ')').Select(GetOne))));
                else r[k] = GetOne(ty[0]);
            }
        }

        string GetOne(char c)
        {
            switch (c)
            {
                case 'i': return I32().ToString();
                case 'h': return I16().ToString();
                case 'b': return B() ? "true" : "false";
                case 'U': return U();
                case 'P': return S32();
                default: return S();
            }
        }

        public Wire Put(string schema, Rec r, string pre = "", bool opt = true)
        {
            foreach (var t in Tokens(schema))
            {
                string ty = t[0].TrimStart('?'), v = r[pre + t[1]];
                if (ty != t[0] && !opt) continue;
                var items = v.Length == 0 ? new string[0] : v.Split('|');
                if (ty[0] == 'L') Ts(items);
                else if (ty[0] == 'T')
                {
                    string parts = ty.Trim('T', '(', ')');
                    W(items.Length);
                    foreach (var it in items)
                    {
                        var p = it.Split('^');
                        for (int i = 0; i < parts.Length; i++) PutOne(parts[i], i < p.Length ? p[i] : "");
                    }
                }
                else PutOne(ty[0], v);
            }
            return this;
        }

        void PutOne(char c, string v)
        {
            int n; int.TryParse(v, out n);
            switch (c)
            {
                case 'i': W(n); break;
                case 'h': W16(n); break;
                case 'b': WB(Rec.Bool(v)); break;
                case 'U': TU(v); break;
                case 'P': WS32(v); break;
                default: T(v); break;
            }
        }
    }
}
