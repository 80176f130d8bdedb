/*
 * Declares a binary connection contract: connect, disconnect and a connected flag, and paired read
 * and write calls for booleans, integers, bytes, byte arrays and strings, plus encrypted string
 * calls that take a key.
 */
using System;


namespace Caltetix.Dpm.Communication
{
	public interface IConnection
	{

		void SDConnect();
		void SDDisconnect();
		bool Connected { get; }
		int EncodeKey();
		bool ReadBoolean();
		void WriteBoolean(bool boolInput);			
		short ReadShort();
		void WriteShort(Int16 shortInput);
		byte ReadByte();
		void WriteByte(byte byteInput);
		Int32 ReadInt();
		UInt64 ReadInt64();
		Int32 ReadPositiveInt();
		void WriteInt(Int32 intInput);		
		byte[] ReadByteArray(int length);
		void WriteByteArray(byte[] sendByte);
		string ReadString(Boolean isOld);		
		string ReadUTF8(Boolean isOld);
		string ReadUTF8BigString(Boolean isOld);
		void WriteString(string strInput, Boolean isOld);
		void WriteString32(string strInput, Boolean isOld);
		void WriteUTF8(string strInput);
		/// <summary>
		/// These calls take an Int32 key, the same type that EncodeKey returns.
		/// </summary>
		string ReadEncryptString(Boolean isOld, Int32 iKey);
		void WriteEncryptString(string strInput, Boolean isOld, Int32 iKey);
		void WriteSerialEnd();
		void Terminate();
	}
}
