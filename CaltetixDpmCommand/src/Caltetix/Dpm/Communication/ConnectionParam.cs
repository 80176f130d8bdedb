/*
 * Holds the settings used to open a connection to the management server: IP, port, user ID,
 * password, protocol version and timeout. The constructor copies them from an IDpmManagerInfo, and
 * each can be replaced later through its property. The timeout is given in seconds, stored in
 * milliseconds and never set below 5 seconds. The protocol version starts at 0x0600.
 */
using Caltetix.Dpm.Model;

namespace Caltetix.Dpm.Communication
{
	/// <summary>
	/// エージェントとの通信時使用するParamクラス
	/// </summary>
	public class ConnectionParam
	{
		/// <summary>
		/// MILLISECTOSEC converts seconds to milliseconds; MINTIMEOUT is the smallest timeout
		/// allowed, in seconds.
		/// </summary>
		private const int MILLISECTOSEC = 1000;
		private const int MINTIMEOUT = 5;

		/// <summary>
		/// 通信プロトコルのデフォルトバージョン
		/// </summary>
		private short protocolversion;

		/// <summary>
		/// DPMサーバ IP
		/// </summary>
		private string dpmserverip;
		/// <summary>
		/// エージェントの待ち受けポート
		/// </summary>
		private int port;

		/// <summary>
		/// エージェント接続にた使用するユーザID
		/// </summary>
		private string userid;
		/// <summary>
		/// エージェント接続にた使用するパスワード
		/// </summary>
		private string passward;
		/// <summary>
		/// 接続タイムアウトの設定を保持する。単位はm秒
		/// </summary>
		private int timeout;

		public ConnectionParam( IDpmManagerInfo mgeinfo)
		{
			dpmserverip = mgeinfo.IP;
			userid = mgeinfo.ID;
			passward = mgeinfo.Password;
			port = mgeinfo.Port;
			//TimeOutを秒からミリ秒変換
			if (MINTIMEOUT < mgeinfo.TimeOut )
			{
				// Only values strictly above 5 seconds are kept. For example, 30 becomes 30000 ms,
				// while 5, 0 or a negative value become 5000 ms.
				timeout = mgeinfo.TimeOut * MILLISECTOSEC;
			}
			else
			{
				timeout = MINTIMEOUT * MILLISECTOSEC;
			}
			// Every new instance starts at protocol version 0x0600, whatever the manager info
			// holds.
			protocolversion = 0x0600;
		}

		#region プロパティ

		/// <summary>
		/// 通信プロトコルバージョン
		/// </summary>
		public short ProtocolVersion
		{
			set
			{
				protocolversion = value;
			}
			get
			{
				return protocolversion;
			}
		}

		/// <summary>
		/// DPMサーバIP
		/// </summary>
		public string DpmServerIP
		{
			set
			{
				dpmserverip = value;
			}
			get
			{
				return dpmserverip;
			}
		}
		/// <summary>
		/// エージェントの待ち受けポート
		/// </summary>
		public int Port
		{
			set
			{
				port = value;
			}
			get
			{
				return port;
			}
		}
		/// <summary>
		/// Adminユーザ
		/// </summary>
		public string UserID
		{
			set
			{
				userid = value;
			}
			get
			{
				return userid;
			}
		}
		/// <summary>
		/// UserIDに対するパスワード
		/// </summary>
		public string Passward
		{
			set
			{
				passward = value;
			}
			get
			{
				return passward;
			}
		}
		/// <summary>
		/// 接続タイムアウトの設定を保持する。単位はm秒
		/// </summary>
		public int Timeout
		{
			// The setter takes seconds but the getter returns milliseconds. It uses the same floor
			// as the constructor: setting 10 stores 10000, setting 3 stores 5000.
			set
			{
				//TimeOutを秒からミリ秒変換
				if (MINTIMEOUT < value )
				{
					timeout = value * MILLISECTOSEC;
				}
				else
				{
					timeout = MINTIMEOUT * MILLISECTOSEC;
				}
			}
			get
			{
				return timeout;
			}
		}

		#endregion
	}
}
