/*
 * Carries a DownloadSettingInfo in a new-API request, ID 63 with APIREQ_SetDownloadOption.
 */
using Caltetix.Dpm.Command;

namespace Caltetix.Dpm.Command
{
	/// <summary>
	/// ダウンロード設定変更コマンド
	/// </summary>
	public class SetDownloadOptionCommand : WinlinuxCommand
	{
		/// <summary>
		/// コンストラクタ
		/// </summary>
		public SetDownloadOptionCommand()
		{
			SendRequestID = 63;
			this.IsOldApi = false;
			this.SendRequestType = APIREQ_SetDownloadOption;
		}

		/// <summary>
		/// Fully qualified because this file imports only Caltetix.Dpm.Command, not the model
		/// namespace. It is created up front, so it is never null until reassigned.
		/// </summary>
		private Caltetix.Dpm.Model.DownloadSettingInfo sendDownloadSettingInfo = new Caltetix.Dpm.Model.DownloadSettingInfo();
		/// <summary>
		/// ダウンロード設定情報
		/// </summary>
		public Caltetix.Dpm.Model.DownloadSettingInfo SendDownloadSettingInfo
		{
			get { return this.sendDownloadSettingInfo; }
			set { this.sendDownloadSettingInfo = value; }
		}
	}
}
