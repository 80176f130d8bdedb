/*
 * Fetches the names of all groups and all scenarios from the management server and stores them as
 * two string arrays in a GroupAndScenarioNames object on the GetAllGroupNameCommand. Pack sends
 * only the base header and the end marker, so the request carries no parameters of its own. UnPack
 * reads the base reply header first. Only when that header reports success does it read two
 * count-prefixed string lists, group names first and scenario names second. On failure nothing
 * further is read and RecGroupAndScenarioNames is left unset.
 */
using System;

using Caltetix.Dpm.Model;
using Caltetix.Dpm.Communication;

namespace Caltetix.Dpm.Command
{
	/// <summary>
	/// [******] コマンド処理クラス [******]
	/// 
	/// システムの管理者グループと、管理者グループの命令可能グループを除く
	/// 全てのグループ名と、Compユニットとネットブートユニットのルートグループを除く
	/// 全てのシナリオ名を取得するコマンドの処理
	/// 
	/// PackメソッドとUnPackメソッドのみを実装するクラスです。
	//
	/// Packメソッドは、コンストラクタで受け取ったCommandオブジェクトから
	/// パラメータを取り出し、出力ストリームにデータを送る処理です。
	/// 
	/// Unpackメソッドは、入力ストリームからデータを受け取り、
	/// コンストラクタで受け取ったCommandオブジェクトにセットする処理です。
	/// 
	/// Packメソッドで送ったデータ順番と同じ順番でUnpackメソッドで
	/// データを受け取る処理を記述する必要があります。
	/// 
	/// エラーが発生している場合のデータ受取もここで処理を記述します。
	/// </summary>
	public class GetAllGroupNameCommandProcessor : WinlinuxCommandProcessor
	{

		/// <summary>
		/// [******]コンストラクタ[******]
		/// 
		/// コンストラクタ
		/// </summary>
		/// <param name="command">コマンドオブジェクト</param>
		public GetAllGroupNameCommandProcessor(GetAllGroupNameCommand command)
		{
			Command = command;
		}

		/// <summary>
		/// [******]パック処理メソッド[******]
		/// 
		/// パック処理メソッド
		/// </summary>
		/// <param name="connect">接続オブジェクト</param>
		/// <exception cref="CommunicationException">通信エラーが発生した場合</exception>
		/// <exception cref="ArgumentException">引数が正しくない場合</exception>
		protected override void Pack(IConnection connect)
		{
			// Pack and UnPack both lock the connection, so one request's fields are not
			// interleaved with another thread's traffic on the same connection.
			DpmLog.Trace.Info(ResourceMessages.GetMessageFromResource(ResourceMessages.ENTER));
			// ロックオブジェクトを"connect"として処理開始
			lock (connect)
			{
				// 親クラスのPackメソッドを実行して共通タグを送ります
				base.Pack(connect);

				// 終了情報（データがすべて入力されたので終了情報を代入）
				connect.WriteSerialEnd();
			}
			DpmLog.Trace.Info(ResourceMessages.GetMessageFromResource(ResourceMessages.LEAVE));
		}

		/// <summary>
		/// [******]アンパック処理メソッド[******]
		/// 
		/// アンパック処理メソッド
		/// </summary>
		/// <param name="connect">接続オブジェクト</param>
		/// <returns>true:成功時 false:失敗時</returns>
		/// <exception cref="CommunicationException">通信エラーが発生した場合</exception>
		/// <exception cref="ArgumentException">引数</exception>
		protected override bool UnPack(IConnection connect)
		{
			DpmLog.Trace.Info(ResourceMessages.GetMessageFromResource(ResourceMessages.ENTER));
			bool resultValue = false;
			
			lock (connect)
			{
				resultValue = base.UnPack(connect);

				// When the header reports failure, the body is skipped and the stream is left
				// positioned just after the header.
				if (resultValue)
				{
					//応答情報
					// グループとシナリオ名をあらわすオブジェクト作成
					GroupAndScenarioNames recGroupAndScenarioNames = new GroupAndScenarioNames();

					// サーバから受け取ったグループ数を表すデータを代入
					int groupListSize = connect.ReadPositiveInt();

					// サーバから受け取ったグループ数を表すデータを代入
					// サーバから受け取ったデータを代入
					DpmLog.Trace.Info(string.Format(ResourceMessages.GetMessageFromResource(ResourceMessages.GROUPCOUNT), groupListSize));
					// The array gets exactly as many slots as the count read above, and the loop
					// fills them in order. A count of 0 gives an empty array and no reads.
					recGroupAndScenarioNames.GroupNames = new string[groupListSize];
					DpmLog.Trace.Info(ResourceMessages.GetMessageFromResource(ResourceMessages.RECEIVEBEGIN));
					for (int i = 0; i < groupListSize; i++)
					{
						// Every name must be read, even ones the caller does not need, or the
						// scenario count below would be taken from the middle of a name.
						recGroupAndScenarioNames.GroupNames[i] = connect.ReadString(this.Command.IsOldApi);
						DpmLog.Trace.Info(string.Format(ResourceMessages.GetMessageFromResource(ResourceMessages.GROUPNAME), recGroupAndScenarioNames.GroupNames[i]));
					}
					DpmLog.Trace.Info(ResourceMessages.GetMessageFromResource(ResourceMessages.RECEIVEEND));

					// サーバから受け取ったシナリオ数を表すデータを代入
					int scenarioListSize = connect.ReadPositiveInt();
					// The scenario count follows the last group name directly on the stream. Its
					// array is sized and filled the same way as the group array.
					DpmLog.Trace.Info(string.Format(ResourceMessages.GetMessageFromResource(ResourceMessages.SCENARIOCOUNT), scenarioListSize));

					// サーバから受け取ったシナリオ数を表すデータを代入
					// サーバから受け取ったデータを代入
					recGroupAndScenarioNames.ScenarioNames = new string[scenarioListSize];
					DpmLog.Trace.Info(ResourceMessages.GetMessageFromResource(ResourceMessages.RECEIVEBEGIN));
					for (int i = 0; i < scenarioListSize; i++)
					{
						// As with groups, each string read passes the command's IsOldApi flag
						// through to ReadString.
						recGroupAndScenarioNames.ScenarioNames[i] = connect.ReadString(this.Command.IsOldApi);
						DpmLog.Trace.Info(string.Format(ResourceMessages.GetMessageFromResource(ResourceMessages.SCENARIONAME), recGroupAndScenarioNames.ScenarioNames[i]));
					}
					DpmLog.Trace.Info(ResourceMessages.GetMessageFromResource(ResourceMessages.RECEIVEEND));

					// 応答情報
					(Command as GetAllGroupNameCommand).RecGroupAndScenarioNames = recGroupAndScenarioNames;
				}
			}
			DpmLog.Trace.Info(ResourceMessages.GetMessageFromResource(ResourceMessages.LEAVE));

			// Returns the header result. True means both arrays have been set on the command.
			return resultValue;
		}

	}
}
