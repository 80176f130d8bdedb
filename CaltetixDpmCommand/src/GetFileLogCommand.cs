/*
 * Requests a listing of file logs through the new API. The caller sets an action type, a sort key,
 * a requested item count and a starting number, and RecLogInfo holds the FileLogListInfo result.
 */
using Caltetix.Dpm.Model;

namespace Caltetix.Dpm.Command
{
	/// <summary>
	/// ファイルログ一覧取得コマンド
	/// </summary>
	public class GetFileLogCommand : WinlinuxCommand
	{
		/// <summary>
		/// コンストラクタ
		/// </summary>
		public GetFileLogCommand()
		{
			SendRequestType = 0;
			SendRequestID = 63;
			IsOldApi = false;
			// Overrides the earlier 0, so the command always leaves construction with type 356.
			SendRequestType = 356;
		}
		/// <summary>
		/// アクション種別
		/// </summary>
		int actionType ;

		/// <summary>
		/// アクション種別
		/// </summary>
		public int ActionType
		{
			get { return actionType; }
			set { actionType = value; }
		}
		/// <summary>
		/// ソート基準
		/// </summary>
		int sortKey = -9 ;
		/// <summary>
		/// ソート基準
		/// </summary>
		public int SortKey
		{
			// Defaults to -9, not zero, unless a caller sets it; action type, item count and begin
			// number default to zero.
			get { return sortKey; }
			set { sortKey = value; }
		}
		/// <summary>
		/// 取得要求件数
		/// </summary>
		int iRequestItems;
		/// <summary>
		/// 取得要求件数
		/// </summary>
		public int RequestItems
		{
			get { return iRequestItems; }
			set { iRequestItems = value; }
		}
		/// <summary>
		/// 検索開始番号
		/// </summary>
		int iBeginNum ;
		/// <summary>
		/// 検索開始番号
		/// </summary>
		public int BeginNum
		{
			get { return iBeginNum; }
			set { iBeginNum = value; }
		}
		/// <summary>
		/// ファイルログ情報のコレクション
		/// </summary>
		private Caltetix.Dpm.Model.FileLogListInfo recLoginfo;
		/// <summary>
		/// ファイルログ情報(受信)
		/// </summary>
		public Caltetix.Dpm.Model.FileLogListInfo RecLogInfo
		{
			get { return this.recLoginfo; }
			set { this.recLoginfo = value; }
		}
	}
}
