/*
 * Describes a new-API reboot request for one computer: ID 63 with the literal request type 152
 * instead of a named constant.
 */
using Caltetix.Dpm.Model;

namespace Caltetix.Dpm.Command
{
	/// <summary>
	/// コンピュータ再起動コマンド
	/// </summary>
	public class RebootCommand : WinlinuxCommand
	{
		/// <summary>
		/// コンストラクタ
		/// </summary>
		public RebootCommand()
		{
			SendRequestID = 63;
			this.IsOldApi = false;
			this.SendRequestType = 152;
		}

		/// <summary>
		/// Pre-built, so SendReboot is non-null until reassigned.
		/// </summary>
		private ComputerIdentifier sendReboot = new ComputerIdentifier("");
		/// <summary>
		/// 再起動対象のコンピュータ識別子
		/// </summary>
		public ComputerIdentifier SendReboot
		{
			get { return sendReboot; }
			set { sendReboot = value; }
		}
	}
}
