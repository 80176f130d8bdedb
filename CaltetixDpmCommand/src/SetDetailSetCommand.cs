/*
 * Carries an IDetailSetInfo in a new-API request with ID 63 and the literal type 11.
 */
using Caltetix.Dpm.Model;

namespace Caltetix.Dpm.Command
{
	/// <summary>
	/// 資産詳細設定情報を変更するコマンド
	/// </summary>
	public class SetDetailSetCommand : WinlinuxCommand
	{
		/// <summary>
		/// コンストラクタ
		/// </summary>
		public SetDetailSetCommand()
		{
			SendRequestID = 63;
			this.IsOldApi = false;
			SendRequestType = 11;
		}

		/// <summary>
		/// Comes from ResourceFactory, and the cast throws at construction if the returned non-null
		/// object does not implement IDetailSetInfo.
		/// </summary>
		private IDetailSetInfo sendDetailSetInfo = (IDetailSetInfo)ResourceFactory.CreateObject(typeof(IDetailSetInfo));
		/// <summary>
		/// 資産詳細設定情報
		/// </summary>
		public IDetailSetInfo SendDetailSetInfo
		{
			get { return this.sendDetailSetInfo; }
			set { this.sendDetailSetInfo = value; }
		}
	}
}
