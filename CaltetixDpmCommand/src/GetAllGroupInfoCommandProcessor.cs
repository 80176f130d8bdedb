/*
 * Requests every computer group and scenario group from the management server and stores them as
 * two flat lists on the GetAllGroupInfoCommand. Pack sends only the common header from the base
 * class, followed by the serial end marker. UnPack holds a lock on the same connection while it
 * reads the base reply header and then two count-prefixed blocks, computer groups before scenario
 * groups. Each entry carries its own id and its parent's id, read as integers and kept as strings,
 * so callers can rebuild either tree by matching ParentGroupId to Id. GetJSOXEvent supplies the
 * audit event for this request.
 */
using System;
using System.Collections.Generic;
using Caltetix.Dpm.Model;
using Caltetix.Dpm.Communication;

namespace Caltetix.Dpm.Command
{
	/// <summary>
    /// [******] コマンド処理クラス [******]
    /// 
	/// Compユニットのルートグループを含む、全てのグループ情報を
    /// 取得する処理クラス
	/// 
	/// PackメソッドとUnPackメソッドのみを実装するクラスです
	/// 
	/// Packメソッドは、コンストラクタで受け取ったCommandオブジェクトから
	/// パラメータを取り出し、出力ストリームにデータを送る処理です
	/// 
	/// Unpackメソッドは、入力ストリームからデータを受け取り、
	/// コンストラクタで受け取ったCommandオブジェクトにセットする処理です
	/// 
	/// Packメソッドで送ったデータ順番と同じ順番でUnpackメソッドで
	/// データを受け取る処理を記述する必要があります
	/// 
	/// エラーが発生している場合のデータ受取もここで処理を記述します
	/// </summary>
	public class GetAllGroupInfoCommandProcessor : WinlinuxCommandProcessor
	{

		/// <summary>
        /// [******] コンストラクタ [******]
        /// 
		/// コンストラクタ
		/// </summary>
		/// <param name="command">コマンドオブジェクト</param>
		public GetAllGroupInfoCommandProcessor(GetAllGroupInfoCommand command)
		{
			// The command stored here is read by Pack and UnPack and receives both result lists.
			Command = command;
		}

		/// <summary>
        /// [******] パック処理メソッド [******]
        /// 
		/// パック処理メソッド
		/// </summary>
		/// <param name="connect">接続オブジェクト</param>
		/// <exception cref="CommunicationException">通信エラーが発生した場合</exception>
		/// <exception cref="ArgumentException">引数が正しくない場合</exception>		
		protected override void Pack(IConnection connect)
		{
			// Locking the connection keeps another thread from writing its own fields between the
			// common header and the end marker.
			lock (connect)
			{
				// 親クラスのPackメソッドを実行して共通タグを送ります
				base.Pack(connect);
				// シリアル終了
				connect.WriteSerialEnd();
			}
		}

		/// <summary>
        /// [******] アンパック処理メソッド [******]
        /// 
		/// アンパック処理メソッド
		/// </summary>
		/// <param name="connect">接続オブジェクト</param>
		/// <returns>true:成功時 false:失敗時</returns>
		/// <exception cref="CommunicationException">通信エラーが発生した場合</exception>
		/// <exception cref="ArgumentException">引数</exception>
		protected override bool UnPack(IConnection connect)
		{
			DpmLog.Trace.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.ENTER));
            bool resultValue = false;
			
			lock (connect)
			{
				// The base header has to be consumed first because the group count follows it on
				// the stream. Its result is the value this method returns.
				resultValue = base.UnPack(connect);
				if (!resultValue)
				{
					DpmLog.Trace.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.LEAVE));
					return resultValue;
				}

				//グループの情報取得
                int infoCount = connect.ReadInt();
                // The count just read sizes the list. A count of zero leaves an empty list and the
                // loop body never runs.
                IList<IGroupInfo> computerGroupInfo = new List<IGroupInfo>(infoCount);
                DpmLog.Trace.InfoFormat("Computer Group [count={0}]", infoCount);
                DpmLog.Trace.Info(ResourceMessages.GetMessageFromResource(ResourceMessages.RECEIVEBEGIN));

                for (int i = 0; i < infoCount; i++)
                {
                    GroupInfo groupInfo = new GroupInfo();
                    // Each computer group has seven fields in this order: id, name, parent id,
                    // direct subgroups, all subgroups, direct computers and all computers. Reading
                    // one field too many or too few misaligns every later read, including the
                    // scenario group block. The command's IsOldApi flag is passed to each string
                    // read.
                    groupInfo.Id = connect.ReadInt().ToString();
                    groupInfo.Name = connect.ReadString(this.Command.IsOldApi);
                    groupInfo.ParentGroupId = connect.ReadInt().ToString();
                    groupInfo.DirectSubGrpCount = connect.ReadInt();
                    groupInfo.AllSubGrpCount = connect.ReadInt();
                    groupInfo.DirectCMPCount = connect.ReadInt();
                    groupInfo.AllCMPCount = connect.ReadInt();
					computerGroupInfo.Add(groupInfo);

                    // The log line shows direct/all subgroup counts, then direct/all computer
                    // counts. For example, a group with 2 direct and 5 total subgroups and 3
                    // direct and 12 total computers logs "2/5,3/12".
                    DpmLog.Trace.InfoFormat("Name:{0}, Parent:{1}, {2}/{3},{4}/{5}",
                       groupInfo.Name, groupInfo.ParentGroupId, groupInfo.DirectSubGrpCount, groupInfo.AllSubGrpCount, groupInfo.DirectCMPCount, groupInfo.AllCMPCount);
                }

				// 応答情報
                (Command as GetAllGroupInfoCommand).ComputerGroupList = computerGroupInfo;
                DpmLog.Trace.Info(ResourceMessages.GetMessageFromResource(ResourceMessages.RECEIVEEND));

                //シナリオグループの情報取得
                infoCount = connect.ReadInt();
                // The second count is only correct if every computer group entry above was fully
                // consumed, because it sits directly after the last entry.
                IList<IScenarioGroupInfo> scenarioGroupInfo = new List<IScenarioGroupInfo>(infoCount);
                DpmLog.Trace.InfoFormat("Scenario Group [count={0}]", infoCount);
                DpmLog.Trace.Info(ResourceMessages.GetMessageFromResource(ResourceMessages.RECEIVEBEGIN));

                for (int i = 0; i < infoCount; i++)
                {
                    ScenarioGroupInfo sgroupInfo = new ScenarioGroupInfo();
                    // Scenario groups use the same seven-field layout, but the last four counts
                    // refer to subgroups and scenarios.
                    sgroupInfo.GroupId = connect.ReadInt().ToString();
                    sgroupInfo.GroupName = connect.ReadString(this.Command.IsOldApi);
                    sgroupInfo.ParentGroupId = connect.ReadInt().ToString();
                    sgroupInfo.DirectSubGroupCount = connect.ReadInt();
                    sgroupInfo.SubGroupCount = connect.ReadInt();
                    sgroupInfo.DirectScenarioCount = connect.ReadInt();
                    sgroupInfo.ScenarioCount = connect.ReadInt();
                    scenarioGroupInfo.Add(sgroupInfo);

                    DpmLog.Trace.InfoFormat("Name:{0}, Parent:{1}, {2}/{3},{4}/{5}",
                        sgroupInfo.GroupName, sgroupInfo.ParentGroupId, sgroupInfo.DirectSubGroupCount, sgroupInfo.SubGroupCount, sgroupInfo.DirectScenarioCount, sgroupInfo.ScenarioCount);
                }

                // 応答情報
                (Command as GetAllGroupInfoCommand).ScenarioGroupList = scenarioGroupInfo;
                DpmLog.Trace.Info(ResourceMessages.GetMessageFromResource(ResourceMessages.RECEIVEEND));
            }
            DpmLog.Trace.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.LEAVE));

			// Returns what base.UnPack reported. The two lists have already been set on the
			// command at this point.
			return resultValue;
		}

        /// <summary>
        /// [******] JSOXEvent作成処理メソッド [******]
        /// 
        /// JSOXEvent作成処理メソッド
        /// </summary>
        /// <returns>JSOXEvent作成結果</returns>
        protected override JSOXEvent GetJSOXEvent()
        {
            // The audit event comes from JSOXLog and is not built from any reply data here.
            return JSOXLog.GetAllGroupSummaryInfo();
        }
    }
}
