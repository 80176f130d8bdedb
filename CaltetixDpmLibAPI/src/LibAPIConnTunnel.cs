/*
 * Frames values on a pair of byte streams for the library API commands. Every integer is
 * big-endian, strings are UTF-8 with a two-byte or four-byte length prefix, and arrays are a
 * four-byte count followed by their elements. Readers fill exactly the requested byte count
 * through ReadDataBySize and throw InternalOperationException when the stream ends early or a
 * length is negative, while writers log and swallow any exception. Most Write methods have a Read
 * counterpart whose prefix size must match, and callers such as the command classes lock the
 * tunnel object so that a sequence of reads or writes stays together.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using Caltetix.Dpm.Model;

namespace Caltetix.Dpm.LibAPI
{
    /// <summary>
    /// 通信トンネルのクラス
    /// 接続処理、読み書き処理を定義する
    /// </summary>
    public class LibAPIConnTunnel
    {
        //<summary>
        //入力ストリーム
        //<summary>
        private Stream _inStream;
        
        //<summary>
        //出力ストリーム
        //<summary>
        private Stream _outStream;

        //<summary>
        //受信バッファの初期確保サイズ
        //<summary>
        private const int ReadChunkSize = 65536;
        
        //<summary>
        //コンストラクタ
        //<summary>
        public LibAPIConnTunnel(Stream inStream, Stream outStream)
        {
            // The input and output are kept as two streams supplied by the caller. The tunnel does
            // not open them, but EndStream closes both.
            this._inStream = inStream;
            this._outStream = outStream;
        }

        //<summary>
        //入力ストリームから値を読む
        //<summary>
        public string ReadUTF8()
        {
            byte[] lArry = null;
           int length = 0;
            string recvValue = null;

            lArry = ReadDataBySize(2);
            // The length is two bytes, high byte first: 0x01 0x2C gives 300. A string can
            // therefore carry 0 to 65535 bytes, and a length of 0 reads nothing and yields an
            // empty string.
            length = (lArry[0] << 8) | (lArry[1]);
            if ( length >= 0)
            {
                byte[] myByte = null;
                myByte = ReadDataBySize(length);
                // The bytes are decoded as UTF-8 only after all of them have arrived, so a
                // multi-byte character is never split between reads.
                recvValue = Encoding.UTF8.GetString(myByte);
            }
            else
            {
                DpmLog.LibAPI.ErrorFormat(ResourceMessages.GetMessageFromResource(ResourceMessages.RECEIVEDDATA_INVALID), length);
                throw new InternalOperationException(DpmWebErrorCode.ERR_COMMON);
            }
            
            return recvValue;
        }

        //<summary>
        //入力ストリームから4バイト占有の値を読む
        //<summary>
        public string ReadBigUTF8()
        {
            int length = 0;
            string recvValue = null;

            // Uses the same framing as ReadUTF8 but with a four-byte prefix, matching
            // WriteLargeUTF8. A prefix whose top bit is set reads as negative and is rejected
            // below.
            length = this.ReadInt();
            if (length >= 0 )
            {
                byte[] myByte = null;
                myByte = ReadDataBySize(length);
                recvValue = Encoding.UTF8.GetString(myByte);
            }
            else
            {
                DpmLog.LibAPI.ErrorFormat(ResourceMessages.GetMessageFromResource(ResourceMessages.RECEIVEDDATA_INVALID), length);
                throw new InternalOperationException(DpmWebErrorCode.ERR_COMMON);
            }
            
            return recvValue;
        }

        //<summary>
        //入力ストリームから値を読んでバイトの配列をリタン
        //<summary>
        public byte[] ReadByteArray()
        {
            // Reads a four-byte length and then the raw bytes, the layout WriteByteArray produces.
            // A length of 0 gives an empty array, not null.
            int lSize = this.ReadInt();
            byte[] data = null;

             if (lSize >= 0)
            {
                data = ReadDataBySize(lSize);
            }
            else
            {
                DpmLog.LibAPI.ErrorFormat(ResourceMessages.GetMessageFromResource(ResourceMessages.RECEIVEDDATA_INVALID), lSize);
                throw new InternalOperationException(DpmWebErrorCode.ERR_COMMON);
            }
            
            return data;
        }

        //<summary>
        //入力ストリームから値を読んでintをリタン
        //<summary>
        public int ReadInt()
        {
            byte[] lArry = null;
            int recvValue = 0;

            lArry = ReadDataBySize(4);
            // Bytes 0x00 0x00 0x01 0x02 give 258. A first byte of 0x80 or more gives a negative
            // int, which the length readers reject.
            recvValue = (lArry[0] << 24) | (lArry[1] << 16) | (lArry[2] << 8) | (lArry[3]);
            return recvValue;
        }

        /// <summary>
        /// Reads a four-byte int straight from the stream instead of through ReadDataBySize, so it
        /// can tell two cases apart. A stream that ends before any byte arrives raises
        /// ApplicationException, and one that ends partway raises ERR_DATALOST.
        /// </summary>
        public int ReadCmdInt()
        {
            byte[] lArry = new byte[4];
            int recvValue = 0;

            int count = 0;
            int readLen = 0;
            int waitCount = 4;

           // The loop ends when one Read returns exactly the bytes still missing. If the first
           // call returns 3, readLen becomes 3 and waitCount 1, and a following call returning 1
           // ends the loop.
           while ((count = this._inStream.Read(lArry, readLen, waitCount)) != waitCount)
            {
                if (0 == count)
                {
                    if (0 == readLen)
                    {
                        throw new ApplicationException(ResourceMessages.GetMessageFromResource(ResourceMessages.RECEIVESIZEZERO));
                    }
                    else
                    {
                        throw new InternalOperationException(DpmWebErrorCode.ERR_DATALOST);
                    }
                }
                else
                {
                    readLen += count;
                    waitCount -= count;
                }
            }

            recvValue = (lArry[0] << 24) | (lArry[1] << 16) | (lArry[2] << 8) | (lArry[3]);
            return recvValue;
        }

        //<summary>
        //入力ストリームから値を読んでstringの配列をリタン
        //<summary>
        public string[] ReadStringArray()
        {
            // Reads a four-byte count, then that many strings with two-byte prefixes. A negative
            // count raises ERR_DATALOST rather than the ERR_COMMON used for negative lengths.
            int listSize = this.ReadInt();
            string[] list = null;

            if (listSize >= 0)
            {
                List<string> items = new List<string>();
                for (int i = 0; i < listSize; i++)
                {
                    items.Add(ReadUTF8());
                }
                list = items.ToArray();
            }
            else
            {
                throw new InternalOperationException(DpmWebErrorCode.ERR_DATALOST);
            }
            
            return list;
        }

        //<summary>
        //入力ストリームから値を読んでstringの配列をリタン
        //<summary>
        public string[] ReadBigStringArray()
        {
            // Works like ReadStringArray, but each element carries a four-byte prefix, pairing
            // with WriteLargeList.
            int listSize = this.ReadInt();
            string[] list = null;

            if (listSize >= 0)
            {
                List<string> items = new List<string>();
                for (int i = 0; i < listSize; i++)
                {
                    items.Add(ReadBigUTF8());
                }
                list = items.ToArray();
            }
            else
            {
                throw new InternalOperationException(DpmWebErrorCode.ERR_DATALOST);
             }
           
            return list;
        }

        //<summary>
        //入力ストリームから値を読んでboolをリタン
        //<summary>
        public bool ReadBoolean()
        {
            byte[] lArry = new byte[1];
            bool recvValue = false;

            lArry = ReadDataBySize(1);
            // Any non-zero byte counts as true, while WriteBoolean only sends 1 or 0.
            recvValue = (lArry[0] == 0 ? false : true);
            return recvValue;
        }

        //<summary>
        //バイトの配列を出力ストリームに書く
        //<summary>
        public void WriteByteArray(byte[] sendByte)
        {
            try
            {
                // Writes the length and then the bytes. If the write fails partway, the error is
                // logged, the bytes already sent stay on the stream, and the caller is not told.
                WriteInt(sendByte.Length);
                _outStream.Write(sendByte, 0, sendByte.Length);
            }
            catch (Exception e)
            {
                DpmLog.LibAPI.Error(e.Message);
            }
        }

        //<summary>
        //stringの値を出力ストリームに書く
        //<summary>
        public void WriteUTF8(string str)
        {
            int length = 0;
            int size = 0;
            try
            {
                // Null and empty strings both go out as a zero length with no body, so the reader
                // gets an empty string back, never null.
                if (string.IsNullOrEmpty(str))
                {
                    str = "";
                }
                UTF8Encoding utf8Convert = new UTF8Encoding();
                // GetMaxByteCount sizes a buffer large enough for any input of this length, and
                // GetBytes returns how many bytes were really used, which is the length that gets
                // sent.
                size = utf8Convert.GetMaxByteCount(str.Length);
                byte[] unicode = new byte[size];
                length = utf8Convert.GetBytes(str, 0, str.Length, unicode, 0);
                // A string needing more than 65535 bytes cannot fit the two-byte prefix. It is
                // logged, and nothing at all is written for it, not even a length.
                if (length > 65535)
                {
                    DpmLog.LibAPI.Error(ResourceMessages.GetMessageFromResource(ResourceMessages.BYTECOUNTLARGE));
                }
                else
                {
                    // The high byte goes first: "abc" goes out as 00 03 followed by its three
                    // bytes.
                    _outStream.WriteByte((byte)((length >> 8) & 0xFF));
                    _outStream.WriteByte((byte)((length >> 0) & 0xFF));
                    if (length > 0)
                    {
                        _outStream.Write(unicode, 0, length);
                    }
                }
            }
            catch (Exception e)
            {
                DpmLog.LibAPI.Error(e.Message);
            }
        }

        //<summary>
        //stringの値を出力ストリームに書く4Byte
        //<summary>
        public void WriteLargeUTF8(string str)
        {
            int length = 0;
            int size = 0;
            try
            {
                if (string.IsNullOrEmpty(str))
                {
                    str = "";
                }
                UTF8Encoding utf8Convert = new UTF8Encoding();
                size = utf8Convert.GetMaxByteCount(str.Length);
                byte[] unicode = new byte[size];
                length = utf8Convert.GetBytes(str, 0, str.Length, unicode, 0);
                // The four-byte big-endian prefix has no upper limit check and is read back by
                // ReadBigUTF8.
                _outStream.WriteByte((byte)((length >> 24) & 0xFF));
                _outStream.WriteByte((byte)((length >> 16) & 0xFF));
                _outStream.WriteByte((byte)((length >> 8) & 0xFF));
                _outStream.WriteByte((byte)((length >> 0) & 0xFF));
                if (length > 0)
                {
                    _outStream.Write(unicode, 0, length);
                }
            }
            catch (Exception e)
            {
                DpmLog.LibAPI.Error(e.Message);
            }
        }

        //<summary>
        //listの値を出力ストリームに書く
        //<summary>
        public void WriteList(IList<string> listString)
        {
            // A null list is logged and nothing is written, not even a count, so the stream holds
            // no entry at all for it.
            if (listString == null)
            {
                DpmLog.LibAPI.Error(ResourceMessages.GetMessageFromResource(ResourceMessages.LIST_STRING_NULL));
                return;
            }
            int count = listString.Count;

            if (count >= 0 )
            {
                // The count goes first so that ReadStringArray knows how many strings follow.
                WriteInt(count);
                foreach (string item in listString)
                {
                    WriteUTF8(item);
                }
            }
        }

        //<summary>
        //大きいサイズのlistの値を出力ストリームに書く
        //<summary>
        public void WriteLargeList(IList<string> listString)
        {
            if (listString == null)
            {
                DpmLog.LibAPI.Error(ResourceMessages.GetMessageFromResource(ResourceMessages.LIST_STRING_NULL));
                return;
            }
            int count = listString.Count;

            if (count >= 0 )
            {
                // Each item gets a four-byte prefix, so this pairs with ReadBigStringArray, not
                // ReadStringArray.
                WriteInt(count);
                foreach (string item in listString)
                {
                    WriteLargeUTF8(item);
                }
            }
        }

        //<summary>
        //stringの配列の値を出力ストリームに書く
        //<summary>
        public void WriteStringArray(string[] str)
        {
            if (str == null)
            {
                DpmLog.LibAPI.Error(ResourceMessages.GetMessageFromResource(ResourceMessages.LIST_STRING_NULL));
                return;
            }
            int length = str.Length;

            if (length >= 0)
            {
                // Uses the same layout as WriteList: a four-byte count, then one two-byte-prefixed
                // string per element, with null elements sent as empty strings.
                WriteInt(length);
                for (int i = 0; i < length; i++)
                {
                    WriteUTF8(str[i]);
                }
            }
        }

       //<summary>
        //intの値を出力ストリームに書く
        //<summary>
        public void WriteInt(int i )
        {
            try
            {
                // The most significant byte goes first, matching ReadInt: 258 goes out as 00 00 01
                // 02.
                _outStream.WriteByte((byte)((i >> 24) & 0xFF));
                _outStream.WriteByte((byte)((i >> 16) & 0xFF));
                _outStream.WriteByte((byte)((i >> 8) & 0xFF));
                _outStream.WriteByte((byte)((i >> 0) & 0xFF));
            }
            catch (Exception e)
            {
                DpmLog.LibAPI.Error(e.Message);
            }
        }
        public void WriteInt64(UInt64 i)
        {
            try
            {
                // Writes eight bytes, most significant first.
                _outStream.WriteByte((byte)((i >> 56) & 0xFF));
                _outStream.WriteByte((byte)((i >> 48) & 0xFF));
                _outStream.WriteByte((byte)((i >> 40) & 0xFF));
                _outStream.WriteByte((byte)((i >> 32) & 0xFF));
                _outStream.WriteByte((byte)((i >> 24) & 0xFF));
                _outStream.WriteByte((byte)((i >> 16) & 0xFF));
                _outStream.WriteByte((byte)((i >> 8) & 0xFF));
                _outStream.WriteByte((byte)((i >> 0) & 0xFF));
            }
            catch (Exception e)
            {
                DpmLog.LibAPI.Error(e.Message);
            }
        }

        //<summary>
        //boolの値を出力ストリームに書く
        //<summary>
        public void WriteBoolean(bool b)
        {
            try
            {
                byte temp;
                // Writes one byte: 1 for true and 0 for false.
                temp = (b ? (byte)1 : (byte)0);
                _outStream.WriteByte(temp);
            }
            catch (Exception e)
            {
                DpmLog.LibAPI.Error(e.Message);
            }
        }

        //<summary>
        //すべての入出力ストリームをクローズする
        //<summary>
        public void EndStream()
        {
            // The input is closed first; the output is then flushed so buffered bytes go out
            // before it closes. Both fields are set to null, so a second call does nothing.
            try
            {
                if (_inStream != null)
                {
                    _inStream.Close();
                    _inStream = null;
                }
                if (_outStream != null)
                {
                    _outStream.Flush();
                    _outStream.Close();
                    _outStream = null;
                }
            }
            catch (Exception e)
            {
                DpmLog.LibAPI.Error(e.Message);
            }
        }

        //<summary>
        //入力ストリームから指定したサイズのデータをリタン
        //<summary>
        private byte[] ReadDataBySize(int size)
        {
            int count = 0;
            int readLen = 0;

            // A size of 0 or less returns this empty array without touching the stream.
            byte[] lArry = new byte[0];
            if (size > 0)
            {
                // The buffer starts at no more than 65536 bytes and doubles as it fills, capped at
                // size, so a large length prefix does not allocate its full size before the data
                // arrives. For a size of 200000 the buffer grows 65536, then 131072, then 200000.
                lArry = new byte[Math.Min(size, ReadChunkSize)];
                while (readLen < size)
                {
                    if (readLen == lArry.Length)
                    {
                        // The long arithmetic keeps the doubling from overflowing int before
                        // Math.Min caps it at size.
                        Array.Resize(ref lArry, (int)Math.Min((long)size, (long)lArry.Length * 2));
                    }
                    // Read may return fewer bytes than asked for, so the loop keeps reading into
                    // the unfilled tail until readLen reaches size.
                    count = this._inStream.Read(lArry, readLen, lArry.Length - readLen);
                    // A read of zero bytes means the stream ended before size bytes came, which
                    // raises ERR_DATALOST.
                    if (count == 0)
                    {
                        throw new InternalOperationException(DpmWebErrorCode.ERR_DATALOST);
                    }
                    readLen += count;
                }
            }
            
            // When size is positive the array is exactly size bytes long, because the last resize
            // stops at size.
            return lArry;
        }
        
    }
}
