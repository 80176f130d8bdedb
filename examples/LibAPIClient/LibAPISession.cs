/*
 * A client session of the LibAPI handler. Each command is one HTTP POST to the handler's URL: the
 * body is the command number (int32) and the command's fields, the reply body is the command's
 * answer. Everything is big-endian: int32 and int64 as 4 and 8 bytes, bool as 1 byte, a string as
 * a u16 byte length and UTF-8 (a "big" string has an int32 length), a string list as an int32
 * count and strings, a byte block as an int32 length and the bytes. The session lives in the
 * ASP.NET session cookie: Start (an empty body) opens it and answers the server version, End
 * (command 11) closes it. A reply that does not start with int32 0 is an error: the code and a
 * message; Call throws it as a LibAPIException.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;

namespace LibAPIClient
{
    /// <summary>An error reply of the handler: its code and message.</summary>
    public class LibAPIException : Exception
    {
        public LibAPIException(int code, string message) : base(code + ": " + message)
        {
            Code = code;
        }

        public int Code { get; private set; }
    }

    /// <summary>The fields of a request, in wire order.</summary>
    public class LibAPIRequest
    {
        private readonly MemoryStream _body = new MemoryStream();

        public LibAPIRequest Int(int value)
        {
            for (int shift = 24; shift >= 0; shift -= 8) _body.WriteByte((byte)(value >> shift));
            return this;
        }

        public LibAPIRequest Bool(bool value)
        {
            _body.WriteByte(value ? (byte)1 : (byte)0);
            return this;
        }

        public LibAPIRequest Utf(string value)
        {
            byte[] bytes = Encoding.UTF8.GetBytes(value ?? "");
            _body.WriteByte((byte)(bytes.Length >> 8));
            _body.WriteByte((byte)bytes.Length);
            _body.Write(bytes, 0, bytes.Length);
            return this;
        }

        public LibAPIRequest BigUtf(string value)
        {
            return Bytes(Encoding.UTF8.GetBytes(value ?? ""));
        }

        public LibAPIRequest Strings(params string[] values)
        {
            Int(values.Length);
            foreach (string value in values) Utf(value);
            return this;
        }

        public LibAPIRequest BigStrings(params string[] values)
        {
            Int(values.Length);
            foreach (string value in values) BigUtf(value);
            return this;
        }

        public LibAPIRequest Bytes(byte[] data)
        {
            Int(data.Length);
            _body.Write(data, 0, data.Length);
            return this;
        }

        public byte[] ToArray()
        {
            return _body.ToArray();
        }
    }

    /// <summary>A reply body, read field by field in wire order.</summary>
    public class LibAPIReply
    {
        private readonly byte[] _data;
        private int _pos;

        public LibAPIReply(byte[] data)
        {
            _data = data;
        }

        public int Length { get { return _data.Length; } }

        public bool AtEnd { get { return _pos == _data.Length; } }

        private byte[] Take(int count)
        {
            if (count < 0 || _pos + count > _data.Length) throw new EndOfStreamException("reply too short");
            byte[] part = new byte[count];
            Array.Copy(_data, _pos, part, 0, count);
            _pos += count;
            return part;
        }

        public int Int()
        {
            byte[] b = Take(4);
            return (b[0] << 24) | (b[1] << 16) | (b[2] << 8) | b[3];
        }

        public bool Bool()
        {
            return Take(1)[0] != 0;
        }

        public string Utf()
        {
            byte[] b = Take(2);
            return Encoding.UTF8.GetString(Take((b[0] << 8) | b[1]));
        }

        public List<string> Strings()
        {
            List<string> values = new List<string>();
            for (int n = Int(); n > 0; n--) values.Add(Utf());
            return values;
        }
    }

    /// <summary>One session with the handler at a URL.</summary>
    public class LibAPISession
    {
        private readonly string _url;
        private readonly CookieContainer _cookies = new CookieContainer();

        public LibAPISession(string url)
        {
            _url = url;
        }

        /// <summary>Posts a request body and returns the reply body.</summary>
        public LibAPIReply Post(byte[] body)
        {
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(_url);
            request.Method = "POST";
            request.Proxy = null;
            request.CookieContainer = _cookies;
            request.ContentLength = body.Length;
            using (Stream s = request.GetRequestStream()) s.Write(body, 0, body.Length);
            using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
            using (MemoryStream reply = new MemoryStream())
            {
                response.GetResponseStream().CopyTo(reply);
                return new LibAPIReply(reply.ToArray());
            }
        }

        /// <summary>Opens the session; returns the server's version text.</summary>
        public string Start()
        {
            return Post(new byte[0]).Utf();
        }

        /// <summary>
        /// Runs a command. Returns the reply after its leading 0, or throws the error reply.
        /// </summary>
        public LibAPIReply Call(int command, LibAPIRequest fields = null)
        {
            byte[] args = fields == null ? new byte[0] : fields.ToArray();
            byte[] body = new byte[4 + args.Length];
            Array.Copy(new LibAPIRequest().Int(command).ToArray(), body, 4);
            Array.Copy(args, 0, body, 4, args.Length);
            LibAPIReply reply = Post(body);
            if (reply.Length > 0)
            {
                int code = reply.Int();
                if (code != 0) throw new LibAPIException(code, reply.Utf());
            }
            return reply;
        }

        /// <summary>Closes the session (command 11, which answers nothing).</summary>
        public void End()
        {
            Call(11);
        }
    }
}
