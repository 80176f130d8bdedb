/*
 * Targets one computer on the new API, ID 63 with APIREQ_SetNetInfoForCMP. A computer identifier,
 * an IP string and a NetworkInfo travel together, and all three start null.
 */
using Caltetix.Dpm.Model;

namespace Caltetix.Dpm.Command
{
	/// <summary>
	/// コンピュータマネージャに対してネットワーク設定情報変更を発行するコマンド
	/// </summary>
	public class SetNetInfoForCMPCommand : WinlinuxCommand
	{
		/// <summary>
		/// コンストラクタ
		/// </summary>
		public SetNetInfoForCMPCommand()
		{
			SendRequestID = 63;
			this.IsOldApi = false;
			this.SendRequestType = APIREQ_SetNetInfoForCMP;
		}
		private Caltetix.Dpm.Model.ComputerIdentifier sendComputerIdntifier;

		/// <summary>
		/// コンピュータ識別子
		/// </summary>
		public Caltetix.Dpm.Model.ComputerIdentifier SendComputerIdntifier
		{
			get { return this.sendComputerIdntifier; }
			set { this.sendComputerIdntifier = value; }
		}
		/// <summary>
		/// A plain string: this class does not parse or validate the address, nor check it against
		/// SendNetworkInfo.
		/// </summary>
		private string sendIp;

        /// <summary>
        /// ip地址
        /// </summary>
        public string SendIp
        {
            get { return this.sendIp; }
            set { this.sendIp = value; }
        }

		private Caltetix.Dpm.Model.NetworkInfo sendNetworkInfo;
		/// <summary>
		/// ネットワーク設定情報
		/// </summary>
		public Caltetix.Dpm.Model.NetworkInfo SendNetworkInfo
		{
			get { return this.sendNetworkInfo; }
			set { sendNetworkInfo = value; }
		}
	}
}
