using System;
using System.Net;
using System.Net.Sockets;
using System.Text;

using log4net;

using Caltetix.Dpm.Model;

namespace Caltetix.Dpm.Communication
{
	/// <summary>
	/// Socket connection to the management server.
	/// </summary>
	public class Connection : IConnection
	{
		
		private Socket socket = null;
		private byte[] webServerIp = null;
		private byte[] serverIp = null;
		private ConnectionParam connectionparam = null;		
		
		private byte[] bufferToSend = null;
		private int bufferToSendLength = 0;
		private bool connected;
		private readonly uint USEKEEPALIVE = 1;
		private readonly uint STARTTIME = 180000;
		private readonly uint INTERVALTIME = 6000;
		private string charCode = "UTF16";
		private string apiServiceCharCode = "ISO-8859-1";	// for api's string
		private string SHIFT_JIS = "Shift_JIS";
		private string EUC_JP = "euc-jp";
		private string IS0_8859_1 = "ISO-8859-1";
		private readonly int KEY = 0x98;
		// PreservationBuffer
		// Size of BufferToSend.
		private readonly int bufferToSendMaxSize = 1024;

		public bool Connected {
			get { return this.connected; }
		}
		
		
		public Connection(ConnectionParam connpararm)
		{
			// (Method)Connection
			try{

				this.connectionparam = connpararm;
				IPAddress ip = IPAddress.Parse(connpararm.DpmServerIP);
				IPEndPoint point = new IPEndPoint(ip, connpararm.Port);
				// (Create instance)Socket
				this.socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);

				byte[] inValue = new byte[12];
				// Enable/Disable of KeepAlive.
				BitConverter.GetBytes((uint)this.USEKEEPALIVE).CopyTo(inValue,0);
				// Keepalive start time.
				BitConverter.GetBytes((uint)this.STARTTIME).CopyTo(inValue,4);
				// Keepalive Send interval.
				BitConverter.GetBytes((uint)this.INTERVALTIME).CopyTo(inValue,8);
				// Keepalive setup.
				this.socket.IOControl(IOControlCode.KeepAliveValues, inValue, null);
				
				// Try to open.
				this.socket.Connect(point);

				// (Obtain)(Web server)IP
				IPEndPoint myPoint= (IPEndPoint)this.socket.LocalEndPoint;
				this.webServerIp = myPoint.Address.GetAddressBytes();
				
				// (Set up)(DPM server)IP
				this.serverIp = ip.GetAddressBytes();
				
				// (Set up)Timeout period Send.
				this.socket.SendTimeout = connpararm.Timeout;
				// (Set up)Timeout period Receive.
				this.socket.ReceiveTimeout = connpararm.Timeout;
				
				
				this.bufferToSend = new byte[this.bufferToSendMaxSize];
				this.bufferToSendLength = 0;

			} catch (System.Net.Sockets.SocketException ex) {
				// null of  Socket or close.
				this.Terminate();
				DpmLog.Trace.Warn(ex.ErrorCode.ToString() + ResourceMessages.SPLITCOLON + ex.Message);
				InternalOperationException socketex = new InternalOperationException(DpmWebErrorCode.ERR_SOCKET, ex);
				DpmLog.Trace.Warn(socketex.Error.ErrorCode.ToString() + ResourceMessages.SPLITCOLON + socketex.Message);
				throw socketex;
			} catch (System.Exception ex) {
				// null of  Socket or close.
				this.Terminate();
				DpmLog.Trace.Warn(ex.Message);
				InternalOperationException exception = new InternalOperationException(DpmWebErrorCode.ERR_COMMON, ex);
				DpmLog.Trace.Warn(exception.Error.ErrorCode.ToString() + ResourceMessages.SPLITCOLON + exception.Message);
				throw exception;
			}
		}
		
		
		
		
		
		
		public void SDConnect()
		{
			short command = 0;
			byte statusflag = 0;
			short sid = 0;
			int passlang = 0;
			byte[] passwordByteArray = null;

			try{
				passwordByteArray = Encoding.GetEncoding(this.apiServiceCharCode).GetBytes(this.connectionparam.Passward);
			}catch (System.Exception ex){
				// null of  Socket or close.
				this.Terminate();
				DpmLog.Trace.Warn(ex.Message);
				InternalOperationException exception = new InternalOperationException(DpmWebErrorCode.ERR_COMMON, ex);
				DpmLog.Trace.Warn(exception.Error.ErrorCode.ToString() + ResourceMessages.SPLITCOLON + exception.Message);
				throw exception;
			}
			
			passlang = 23 + passwordByteArray.Length;
			this.WriteInt(passlang);
			this.WriteShort(command);
			// Set up Status/Response.
			this.WriteByte(statusflag);
			// (Set up)Sequential number
			this.WriteShort(sid);
			// (Set up)Protocol version
			this.WriteShort(this.connectionparam.ProtocolVersion);
			// Set up at WebServer IP
			this.WriteByteArray(this.webServerIp);
			// Set up at DpmServer IP
			this.WriteByteArray(this.serverIp);
			
			this.WriteSerialEnd();

			DpmLog.Trace.DebugFormat("[SEND]INIT: {0},{1},{2},{3},{4}", passlang, command, statusflag, sid, this.connectionparam.ProtocolVersion);

			// Obtain character code.
			short charCodeFlg = this.ReadShort();
			
			switch (charCodeFlg) {
				
				case 1:
					this.charCode = this.SHIFT_JIS;
					break;
				
				case 2:
					this.charCode = this.EUC_JP;
					break;
				
				case 3:
					this.charCode = this.IS0_8859_1;
					break;
				
				default:
					// null of  Socket or close.
					this.Terminate();
					DpmLog.Trace.Warn(String.Format(ResourceMessages.GetMessageFromResource(ResourceMessages.CHARCODEISERR), charCodeFlg));
					InternalOperationException charcodeex = new InternalOperationException(DpmWebErrorCode.ERR_COMMON);
					DpmLog.Trace.Warn(charcodeex.Error.ErrorCode.ToString() + ResourceMessages.SPLITCOLON + charcodeex.Message);
					throw charcodeex;
			}

			DpmLog.Trace.DebugFormat("[RECV]INIT: CharCode={0}", this.charCode);
			
			this.WriteString(this.connectionparam.UserID, true);
			// encryption
			this.WriteEncryptString(this.connectionparam.Passward, true, this.KEY);
			this.WriteSerialEnd();
			
			/********** Reception process **********/
			this.ReadInt();
			///  Command type : (Receive)int
			command = this.ReadShort();
			/// status information : Status/Response = byte 1
			byte responseFlag = this.ReadByte();
			/// sequential number : Command = short 2
			sid= this.ReadShort();

			DpmLog.Trace.DebugFormat("[RECV]INIT: {0},{1},{2}", command, responseFlag, sid);
			
			/// Protocol ver : (Receive)short
			short protocolVersion = this.ReadShort();
			
			DpmLog.Trace.DebugFormat("[RECV]INIT: SVR Ver={0}", protocolVersion);
		
			
			///  Response Result : (Receive)short
			short responseResult = this.ReadShort();

			
			DpmLog.Trace.DebugFormat("[RECV]INIT: RESULT={0}", responseResult);
		
			/// Response code : (Receive)int
			int responseCode = this.ReadInt();
			
			// Abnormal end
			if (responseResult != 0) {
				
				// null of  Socket or close.
				this.Terminate();
				InternalOperationException exception = null;
				switch (responseCode) {
					case -100:
						exception = new InternalOperationException(7862);
						DpmLog.Trace.Warn(ResourceMessages.GetMessageFromResource(ResourceMessages.VERSION_MISMATCH));
						break;
					case -101:
						exception = new InternalOperationException(DpmWebErrorCode.ERR_SERVERAPI_101);
						DpmLog.Trace.Warn(exception.Error.ErrorCode.ToString() + ResourceMessages.SPLITCOLON + exception.Message);
						break;
					case -102:
						exception = new InternalOperationException(DpmWebErrorCode.ERR_SERVERAPI_102);
						DpmLog.Trace.Warn(exception.Error.ErrorCode.ToString() + ResourceMessages.SPLITCOLON + exception.Message);
						break;
					default:
						exception = new InternalOperationException(7895);
						DpmLog.Trace.Warn(exception.Error.ErrorCode.ToString() + ResourceMessages.SPLITCOLON + exception.Message);
						break;
				}

				throw exception;
			}
			this.connected = true;
			DpmLog.Trace.Info("[OK] SDConnect");

		}
		
		public void SDDisconnect()
		{
			
			short command = 10000;
			byte statusflag = 0;
			short sid = 0;

			// connection is closed already ?
			if (!this.connected){
				
				DpmLog.Trace.Info(ResourceMessages.GetMessageFromResource(ResourceMessages.SDDISCONNECTONUNCONNECTEDCONNECTION));
				return;
			}
			//========== data ==========
			
			// length
			int length = 0;
			// String size
			int CMD_SIZE = 7; // Data length excluding the length portion.
			length = CMD_SIZE;
			
			this.WriteInt(length);
			this.WriteShort(command);
			// Set up Status/Response.
			this.WriteByte(statusflag);
			// (Set up)Sequential number : When statusflag is there, 0 is set.
			this.WriteShort(sid);
			// conn handle at DpmServer, 0 at Invalidation.
			this.WriteShort(0);
			
			this.WriteSerialEnd();
			this.ReadInt();
			this.ReadShort();
			this.ReadByte();
			this.ReadShort();
			short result = this.ReadShort();
			int resultid = this.ReadInt();
			
			// When (Receive) is successful, unused API disconnection
			this.connected = false;
			
			if (result != 0) {
				
				DpmLog.Trace.Warn(String.Format(ResourceMessages.GetMessageFromResource(ResourceMessages.ERRORCODEFROMDPMSER), resultid));
				InternalOperationException ex = new InternalOperationException(DpmWebErrorCode.ERR_PROTOCOL_MESSAGES);
				DpmLog.Trace.Warn(ex.Error.ErrorCode.ToString() + ResourceMessages.SPLITCOLON + ex.Message);
				throw ex;
			}
			DpmLog.Trace.Info("[OK] SDDisconnect");
		}

		/// <summary>get Encryption key</summary>
		public int EncodeKey()
		{
			return this.KEY;
		}

		/// <summary>(Receive)bool Receives one byte.</summary>
		public bool ReadBoolean()
		{
			
			int resultLength = 0;
			InternalOperationException internalex;
			
			// (Prepare)bufferToReceice
			byte[] bufferToReceice = new byte[1];
			try{
				
				// (Receive)Socket data
				resultLength = this.socket.Receive(bufferToReceice);
				
			} catch (System.Net.Sockets.SocketException ex) {
				// null of  Socket or close.
				this.Terminate();
				DpmLog.Trace.Warn(ex.ErrorCode.ToString() + ResourceMessages.SPLITCOLON + ex.Message);
				internalex = new InternalOperationException(DpmWebErrorCode.ERR_SOCKET, ex);
				DpmLog.Trace.Warn(internalex.Error.ErrorCode.ToString() + ResourceMessages.SPLITCOLON + internalex.Message);
				throw internalex;
			} catch (System.Exception ex) {
				// null of  Socket or close.
				this.Terminate();
				DpmLog.Trace.Warn(ex.Message);
				internalex = new InternalOperationException(DpmWebErrorCode.ERR_COMMON, ex);
				DpmLog.Trace.Warn(internalex.Error.ErrorCode.ToString() + ResourceMessages.SPLITCOLON + internalex.Message);
				throw internalex;
			}

			if (resultLength != 1){
				// null of  Socket or close.
				this.Terminate();
				// Boolean(must be 1 byte)Another
				internalex = new InternalOperationException(DpmWebErrorCode.ERR_READSTR_NOT_ENOUGH);
				DpmLog.Trace.Warn(internalex.Error.ErrorCode.ToString() + ResourceMessages.SPLITCOLON + internalex.Message);
				throw internalex;
			}
			return BitConverter.ToBoolean(bufferToReceice,0);
		}

		/// <summary>Boolean send</summary>
		public void WriteBoolean(bool boolInput)
		{
			
			// byte to send
			byte[] sendByte = new byte[1];
			sendByte = System.BitConverter.GetBytes(boolInput);
			
			// Checking of the buffer Its writing by the case whom it does over.
			this.WriteDataToBuffer(sendByte);
		}

		/// <summary>(Receive)Short receiving type</summary>
		public short ReadShort()
		{
			
			int tempval = 0;
			short shortval = 0;
			
			// （Receive）Short receiving data
			byte[] buf = this.ReadDataBySize(2); 
			// (Staging to out)Out(Staging to out)
			tempval = (buf[0] << 8) + (buf[1]);
			shortval = (short) tempval;
			return shortval;
		}

		/// <summary>Short transmissions type</summary>
		public void WriteShort(short shortInput)
		{
			
			// byte to send
			byte[] sendByte = new byte[2];
			
			// big endian
			sendByte[0] = (byte)(shortInput >> 8);
			sendByte[1] = (byte)(shortInput);

			// Checking of the buffer Its writing by the case whom it does over.
			this.WriteDataToBuffer(sendByte);
		}

		/// <summary>(Receive)Byte type acceptance</summary>
		public byte ReadByte()
		{
			
			// Receiving byte
			byte[] receiveByte = new byte[1];
			
			// number of byte received
			int resultLength = 0;
			InternalOperationException internalex;
			try{
				
				// (Receive)Socket data
				resultLength = this.socket.Receive(receiveByte);
				
			} catch (System.Net.Sockets.SocketException ex) {
				// null of  Socket or close.
				this.Terminate();
				DpmLog.Trace.Warn(ex.ErrorCode.ToString() + ResourceMessages.SPLITCOLON + ex.Message);
				internalex = new InternalOperationException(DpmWebErrorCode.ERR_SOCKET, ex);
				DpmLog.Trace.Warn(internalex.Error.ErrorCode.ToString() + ResourceMessages.SPLITCOLON + internalex.Message);
				throw internalex;
			} catch (System.Exception ex) {
				// null of  Socket or close.
				this.Terminate();
				DpmLog.Trace.Warn(ex.Message);
				internalex = new InternalOperationException(DpmWebErrorCode.ERR_COMMON, ex);
				DpmLog.Trace.Warn(internalex.Error.ErrorCode.ToString() + ResourceMessages.SPLITCOLON + internalex.Message);
				throw internalex;
			}
			
			if (resultLength != 1){
				// null of  Socket or close.
				this.Terminate();
				// Byte(must be 1 byte)Another
				internalex = new InternalOperationException(DpmWebErrorCode.ERR_READSTR_NOT_ENOUGH);
				DpmLog.Trace.Warn(internalex.Error.ErrorCode.ToString() + ResourceMessages.SPLITCOLON + internalex.Message);
				throw internalex;
			}
			return receiveByte[0];
		}

		/// <summary>Byte type transmissions</summary>
		public void WriteByte(byte byteInput)
		{
			
			// byte to send
			byte[] sendByte = new byte[1];
			sendByte[0] = byteInput;
			
			// Checking of the buffer Its writing by the case whom it does over.
			this.WriteDataToBuffer(sendByte);
		}

		/// <summary>(Receive)Int receiving type</summary>
		public int ReadInt()
		{
			
			int intval = 0;
			
			byte[] receiveByte = this.ReadDataBySize(4);
			intval = (receiveByte[0] << 24) + (receiveByte[1] << 16) + (receiveByte[2] << 8) + receiveByte[3];
			return intval;
		}

		/// <summary>(Receive)Int type acceptance-64bit</summary>
		public ulong ReadInt64()
		{
			byte[] receiveByte = this.ReadDataBySize(8);

			ulong intval = 0;
			ulong dataSignificative = (uint)((receiveByte[0] << 24) + (receiveByte[1] << 16) + (receiveByte[2] << 8) + receiveByte[3]);
			ulong dataWorth = (uint)((receiveByte[4] << 24) + (receiveByte[5] << 16) + (receiveByte[6] << 8) + receiveByte[7]);

			intval = dataSignificative + (dataWorth << 32);

			return intval;
		}
		
		/// <summary>Acceptance(positive type number)</summary>
		public int ReadPositiveInt()
		{
			
			int intval = 0;
			
			byte[] receiveByte = this.ReadDataBySize(4);
			intval = (receiveByte[0] << 24) + (receiveByte[1] << 16) + (receiveByte[2] << 8) + receiveByte[3];

			if (intval < 0){
				try{
					// Disconnect.
					this.SDDisconnect();
				}catch{
					;
				}finally{
					this.Terminate();
					// Outside the reception range of value
					DpmLog.Trace.Warn(String.Format(ResourceMessages.GetMessageFromResource(ResourceMessages.RECEIVEDDATA_INVALID), intval));
					InternalOperationException exception = new InternalOperationException(DpmWebErrorCode.ERR_PROTOCOL_MESSAGES);
					DpmLog.Trace.Warn(exception.Error.ErrorCode.ToString() + ResourceMessages.SPLITCOLON + exception.Error.Message);
					throw exception;}
			}
			return intval;
		}

		/// <summary>(Send)Int type transmissions</summary>
		public void WriteInt(int intInput)
		{
			
			// byte to send
			byte[] sendByte = new byte[4];

			// (Place pension at digit)int
			// Copy.
			sendByte[0] = (byte)(intInput >> 24);
			sendByte[1] = (byte)(intInput >> 16);
			sendByte[2] = (byte)(intInput >> 8);
			sendByte[3] = (byte)(intInput);

			// Checking of the buffer Its writing by the case whom it does over.
			this.WriteDataToBuffer(sendByte);
		}

		/// <summary>(Receive)Counts receive byte[] critical value</summary>
		public byte[] ReadByteArray(int length)
		{
			
			// Sending and receiving character strings Acquisition of the byte array
			return this.ReadDataBySize(length);
		}
		/// <summary>Arranged of  Byte array transmission.</summary>
		public void WriteByteArray(byte[] sendByte)
		{
			// Data storage of  Byte array
			// Checking of the buffer Its writing by the case whom it does over.
			this.WriteDataToBuffer(sendByte);
		}
		
		/// <summary>The character string by the side of (Receive) Sid receiving Service</summary>
		public string ReadString(bool isOld)
		{
			int length = 0;
			string convertString = "";
			
			if (isOld){
				// Length acceptance
				length = this.ReadPositiveInt();
			}else{
				
				length = Convert.ToInt32((ushort)this.ReadShort());
			}
			// Retrieved character string parameter
			byte[] receiveByte = this.ReadDataBySize(length);
			try{
				convertString = Encoding.GetEncoding(this.charCode).GetString(receiveByte, 0, length);
			}catch (System.Exception ex){
				try{
					this.SDDisconnect();
				}catch{
					;
				}finally{
					this.Terminate();
					DpmLog.Trace.Warn(ex.Message);
					InternalOperationException exception = new InternalOperationException(DpmWebErrorCode.ERR_PROTOCOL_MESSAGES, ex);
					DpmLog.Trace.Warn(exception.Error.ErrorCode.ToString() + ResourceMessages.SPLITCOLON + exception.Message);
					throw exception;
				}
			}
			return convertString;
		}
		
		/// <summary>UTF8   Character string (Receive) The service who is more than the regulations character strings (Web) </summary>
		public string ReadUTF8(bool isOld)
		{
			int length = 0;
			string convertString = "";
			
			if (isOld){
				// Length acceptance
				length = this.ReadPositiveInt();
			}else{
				
				length = Convert.ToInt32((ushort)this.ReadShort());
			}
			// Retrieved character string parameter
			byte[] receiveByte = this.ReadDataBySize(length);
			try{
				convertString = Encoding.GetEncoding("utf-8").GetString(receiveByte, 0, length);
			}catch (System.Exception ex){
				try{
					this.SDDisconnect();
				}catch{
					;
				}finally{
					this.Terminate();
					DpmLog.Trace.Warn(ex.Message);
					InternalOperationException exception = new InternalOperationException(DpmWebErrorCode.ERR_PROTOCOL_MESSAGES, ex);
					DpmLog.Trace.Warn(exception.Error.ErrorCode.ToString() + ResourceMessages.SPLITCOLON + exception.Message);
					throw exception;
				}
			}
			return convertString;
		}
		
		
		/// <summary>UTF8   Character string (Receive) The service who is more than the regulations character strings (Web) </summary>
		public string ReadUTF8BigString(bool isOld)
		{
			int length = 0;
			string convertString = "";
			
			if (isOld){
				// Length acceptance
				length = this.ReadPositiveInt();
			}else{
				
				length = Convert.ToInt32(this.ReadInt());
			}
			// Retrieved character string parameter
			byte[] receiveByte = this.ReadDataBySize(length);
			try{
				convertString = Encoding.GetEncoding("utf-8").GetString(receiveByte, 0, length);
			}catch (System.Exception ex){
				try{
					this.SDDisconnect();
				}catch{
					;
				}finally{
					this.Terminate();
					DpmLog.Trace.Warn(ex.Message);
					InternalOperationException exception = new InternalOperationException(DpmWebErrorCode.ERR_PROTOCOL_MESSAGES, ex);
					DpmLog.Trace.Warn(exception.Error.ErrorCode.ToString() + ResourceMessages.SPLITCOLON + exception.Message);
					throw exception;
				}
			}
			return convertString;
		}

		/// <summary>The character string by the side of (Send) Sid type transmissions Service</summary>
		public void WriteString(string strInput, bool isOld)
		{
			if (strInput == null){
				strInput = "";
			}
			

			// Character string retrieved
			byte[] sendByte;
			
			try{
				sendByte = Encoding.GetEncoding(this.charCode).GetBytes(strInput);
			}catch (System.Exception ex){
				// (Program close) in case of being an error by the side of Sid transmission
				this.Terminate();
				DpmLog.Trace.Warn(ex.Message);
				InternalOperationException exception = new InternalOperationException(DpmWebErrorCode.ERR_COMMON, ex);
				DpmLog.Trace.Warn(exception.Error.ErrorCode.ToString() + ResourceMessages.SPLITCOLON + exception.Message);
				throw exception;
			}
			
			int converStrLength = sendByte.Length;

			// （Program close） when a character string is over  if old system is not allowed
			if (converStrLength > 65535){
				this.Terminate();
				DpmLog.Trace.Warn(String.Format(ResourceMessages.GetMessageFromResource(ResourceMessages.STRINGLENGTHISERR), converStrLength));
				InternalOperationException exception = new InternalOperationException(DpmWebErrorCode.ERR_PROTOCOL_MESSAGES);
				DpmLog.Trace.Warn(exception.Error.ErrorCode.ToString() + ResourceMessages.SPLITCOLON + exception.Message);
				throw exception;
			}
			
			ushort sendByteLength = (ushort)converStrLength;
			
			// LENGTH   Character string going out at format
			this.WriteShort((short)sendByteLength);
			// (Transmission)Arranged of  Byte array
			this.WriteDataToBuffer(sendByte);
			
		}
		
		/// <summary>character strings by the side of 32 bits which are stored by Sid type transmissions Web services</summary>
		public void WriteString32(string strInput, bool isOld)
		{
			if (strInput == null){
				strInput = "";
			}
			

			// Character string retrieved
			byte[] sendByte;
			try{
				sendByte = Encoding.GetEncoding(this.charCode).GetBytes(strInput);
			}catch (System.Exception ex){
				// (Program close) in case of being an error by the side of Sid transmission
				this.Terminate();
				DpmLog.Trace.Warn(ex.Message);
				InternalOperationException exception = new InternalOperationException(DpmWebErrorCode.ERR_COMMON, ex);
				DpmLog.Trace.Warn(exception.Error.ErrorCode.ToString() + ResourceMessages.SPLITCOLON + exception.Message);
				throw exception;
			}
			
			uint sendByteLength = (uint)sendByte.Length;
			
			// LENGTH   Character string going out at format
			this.WriteInt((int)sendByteLength);
			
			// (Transmission)Arranged of  Byte array
			this.WriteDataToBuffer(sendByte);
		}
		
		
		/// <summary>UTF8:   character strings by the side of Sid type transmissions Web transmission</summary>
		public void WriteUTF8(string strInput)
		{
			if (strInput == null){
				strInput = "";
			}
			
			// Character string retrieved
			byte[] sendByte;
			try{
				sendByte = Encoding.GetEncoding("utf-8").GetBytes(strInput);
			}catch (System.Exception ex){
				// (Program close) in case of being an error by the side of Sid transmission
				this.Terminate();
				DpmLog.Trace.Warn(ex.Message);
				InternalOperationException exception = new InternalOperationException(DpmWebErrorCode.ERR_COMMON, ex);
				DpmLog.Trace.Warn(exception.Error.ErrorCode.ToString() + ResourceMessages.SPLITCOLON + exception.Message);
				throw exception;
			}
			
			
			int converStrLength = sendByte.Length;

			// （Program close） when a character string is over  if old system is not allowed
			if (converStrLength > 65535){
				this.Terminate();
				DpmLog.Trace.Warn(String.Format(ResourceMessages.GetMessageFromResource(ResourceMessages.STRINGLENGTHISERR), converStrLength));
				InternalOperationException exception = new InternalOperationException(DpmWebErrorCode.ERR_PROTOCOL_MESSAGES);
				DpmLog.Trace.Warn(exception.Error.ErrorCode.ToString() + ResourceMessages.SPLITCOLON + exception.Message);
				throw exception;
			}
			
			ushort sendByteLength = (ushort)converStrLength;
			
			// LENGTH   Character string going out at format
			this.WriteShort((short)sendByteLength);
			// (Transmission)Arranged of  Byte array
			this.WriteDataToBuffer(sendByte);
		}


		/// <summary>The character string by the side of decoding (Receive) Sid function receiving service</summary>
		public string ReadEncryptString(bool isOld, int iKey)
		{
			int length = 0;
			string convertString = "";
			
			if (isOld){
				// Length acceptance
				length = this.ReadPositiveInt();
			}else{
				length = Convert.ToInt32((ushort)this.ReadShort());
			}
			// Retrieved character string parameter
			byte[] receiveByte = this.ReadDataBySize(length);
			// decoding
			byte[] receiveByteArray = new byte[length];

			for (int i = 0; i < length; i++){
				// byte Conversion
				int iTemp =  receiveByte[i] ^ iKey; 
				receiveByteArray[i] = (byte)iTemp;
			}
			try{
				convertString = Encoding.GetEncoding(this.charCode).GetString(receiveByteArray, 0, length);
			}catch (System.Exception ex){
				try{
					this.SDDisconnect();
				}catch{
					;
				}finally{
					this.Terminate();
					DpmLog.Trace.Warn(ex.Message);
					InternalOperationException exception = new InternalOperationException(DpmWebErrorCode.ERR_PROTOCOL_MESSAGES, ex);
					DpmLog.Trace.Warn(exception.Error.ErrorCode.ToString() + ResourceMessages.SPLITCOLON + exception.Message);
					throw exception;
				}
			}
			return convertString;
		}
		
		
		/// <summary>Sid send</summary>
		public void WriteEncryptString(string strInput, bool isOld, int iKey)
		{
			// length of character string length　　
			ushort strLength = 0;
			if (strInput == null){
				strInput = "";
			}
			

			// Character string retrieved
			byte[] sendByte;
			try{
				sendByte = Encoding.GetEncoding(charCode).GetBytes(strInput);
				
			}catch (System.Exception ex){
				// (Program close) in case of being an error by the side of Sid transmission
				this.Terminate();
				DpmLog.Trace.Warn(ex.Message);
				InternalOperationException exception = new InternalOperationException(DpmWebErrorCode.ERR_COMMON, ex);
				DpmLog.Trace.Warn(exception.Error.ErrorCode.ToString() + ResourceMessages.SPLITCOLON + exception.Message);
				throw exception;
			}
			
			// encryption
			int converStrLength = sendByte.Length;
			// （Program close） when a character string is over  if old system is not allowed
			if (converStrLength > 65535){
				this.Terminate();
				DpmLog.Trace.Warn(String.Format(ResourceMessages.GetMessageFromResource(ResourceMessages.STRINGLENGTHISERR), converStrLength));
				InternalOperationException exception = new InternalOperationException(DpmWebErrorCode.ERR_PROTOCOL_MESSAGES);
				DpmLog.Trace.Warn(exception.Error.ErrorCode.ToString() + ResourceMessages.SPLITCOLON + exception.Message);
				throw exception;
			}
			byte[] sendByteArray = new byte[converStrLength];

			for (int i = 0; i < converStrLength; i++){
				// byte Conversion
				int iTemp =  sendByte[i] ^ iKey; 
				sendByteArray[i] = (byte)iTemp;
			}


			strLength = (ushort)sendByteArray.Length;

			// LENGTH   Character string going out at format
			this.WriteShort((short)strLength);
			// (Transmission)Arranged of  Byte array
			this.WriteDataToBuffer(sendByteArray);
		}


		/// <summary>Data communication termination (SDSerialEnd)</summary>
		public void WriteSerialEnd()
		{
			
			try{
				// If there is data in the Buffer, Transmission is done.
				if(this.bufferToSendLength > 0){
					this.socket.Send(this.bufferToSend, this.bufferToSendLength, 0);
					Array.Clear(this.bufferToSend, 0, this.bufferToSendLength);
					this.bufferToSendLength = 0;
				}
			}catch (System.Net.Sockets.SocketException ex) {
				// null of  Socket or close.
				this.Terminate();
				DpmLog.Trace.Warn(ex.ErrorCode.ToString() + ResourceMessages.SPLITCOLON + ex.Message);
				InternalOperationException exception = new InternalOperationException(DpmWebErrorCode.ERR_SOCKET, ex);
				DpmLog.Trace.Warn(exception.Error.ErrorCode.ToString() + ResourceMessages.SPLITCOLON + exception.Message);
				throw exception;
			} catch (System.Exception ex) {
				// null of  Socket or close.
				this.Terminate();
				DpmLog.Trace.Warn(ex.Message);
				InternalOperationException exception = new InternalOperationException(DpmWebErrorCode.ERR_PROTOCOL_MESSAGES, ex);
				DpmLog.Trace.Warn(exception.Error.ErrorCode.ToString() + ResourceMessages.SPLITCOLON + exception.Message);
				throw exception;
			}
			DpmLog.Trace.Info("[SEND]OK.");
		}
		
		/// <summary>Termination of connection(SDTerminate)</summary>
		public void Terminate()
		{
			///  Disconnect and Socket close.
			if (this.socket != null){
				try {
					try{
						///  Disconnect.
						this.socket.Shutdown(SocketShutdown.Both);
					}catch{
						;
					}
				} finally {
					this.socket.Close();
					this.socket = null;
				}
			}
			///  Reset connection state.
			this.connected = false;
			DpmLog.Trace.Info("[OK]Terminate.");
		}
		
		/// <summary>(byte)Size specification(receiving)</summary>
		private byte[] ReadDataBySize(int length)
		{

			byte[] receiveByte = new byte[0];
			// Number of receiving the currently
			int resultLength = 0;
			// Receives index
			int index = 0;
			// Size of Receive
			int size = length;

			if (length > 0) {
				receiveByte = new byte[length];
				InternalOperationException internalex;
				// Loop until receiving required length
				try{
					while (true) {

						// (Receive)Socket data
						resultLength = this.socket.Receive(receiveByte, index, size, 0);
						// Received all
						if (size == resultLength) {
							break;
						}
						// connection for termination
						if (resultLength == 0) {
							this.Terminate();
							internalex = new InternalOperationException(DpmWebErrorCode.ERR_READSTR_NOT_ENOUGH);
							DpmLog.Trace.Warn(internalex.Error.ErrorCode.ToString() + ResourceMessages.SPLITCOLON + internalex.Message);
							throw internalex;
						}
						// Index update
						index = index + resultLength;
						// Size update
						size = size - resultLength;
					}
				} catch (InternalOperationException) {
					throw;
				}catch (System.Net.Sockets.SocketException ex) {
					// (Program close) in case of being an error by the side of Sid transmission
					this.Terminate();
					DpmLog.Trace.Warn(ex.ErrorCode.ToString() + ResourceMessages.SPLITCOLON + ex.Message);
					internalex = new InternalOperationException(DpmWebErrorCode.ERR_SOCKET, ex);
					DpmLog.Trace.Warn(internalex.Error.ErrorCode.ToString() + ResourceMessages.SPLITCOLON + internalex.Message);
					throw internalex;
				} catch (System.Exception ex) {
					// null of  Socket or close.
					this.Terminate();
					DpmLog.Trace.Warn(ex.Message);
					internalex = new InternalOperationException(DpmWebErrorCode.ERR_PROTOCOL_MESSAGES, ex);
					DpmLog.Trace.Warn(internalex.Error.ErrorCode.ToString() + ResourceMessages.SPLITCOLON + internalex.Message);
					throw internalex;
				}
			}
			return receiveByte;
		}
		
		/// <summary>CPU byte type write-in which corresponds to Arranged of  Byte array</summary>
		private void WriteDataToBuffer(byte[] byteLen)
		{
			
			// index
			int index = 0;
			// Substance of Buffer Sending and over.
			int fullBuffer = 0;
			// Byte number desires to input
			int sendLength = byteLen.Length;
			try{
				// Fill the Buffer; when it is full, send it and continue with the rest.
				do{
					// Substance of Buffer Sending and over.
					fullBuffer = this.bufferToSendMaxSize - this.bufferToSendLength;
					
					// Arranged of  Byte array length of> substance ?Buffer Sending and over.
					if (sendLength > fullBuffer){
						
						// Arranged of  Byte array copy up to substance of Buffer Sending and over.

						// Transmitted byte copy is over
						Array.Copy(byteLen,index,bufferToSend,bufferToSendLength, fullBuffer);
						// Already in the substance set up in the Buffer
						bufferToSendLength = bufferToSendLength + fullBuffer;
						// Transmission
						this.WriteSerialEnd();
						// (Transmission)Remainder Size of  Byte array Calculation
						sendLength = sendLength - fullBuffer;
						// The start position of unsending Transmitted length increment
						index = index + fullBuffer;
					}else{
						// (Transmission)Arranged of  Byte array length anything bit can be collected.
						// Copy up to over Arranged of  Byte array in the Transmitted byte Buffer
						
						Array.Copy(byteLen,index,bufferToSend,bufferToSendLength, sendLength);
						
						// Already in the Buffer substance set up
						bufferToSendLength = bufferToSendLength + sendLength;

						// (Transmission)Remainder Size dissipating by the side of existing one
						sendLength = sendLength - sendLength;
						
					}
				}while(sendLength > 0);
			}catch (InternalOperationException) {
				throw;
			} catch (System.Exception ex) {
				// null of  Socket or close.
				this.Terminate();
				DpmLog.Trace.Warn(ex.Message);
				InternalOperationException internalex = new InternalOperationException(DpmWebErrorCode.ERR_PROTOCOL_MESSAGES, ex);
				DpmLog.Trace.Warn(internalex.Error.ErrorCode.ToString() + ResourceMessages.SPLITCOLON + internalex.Message);
				throw internalex;
			}
		}
	}
}
