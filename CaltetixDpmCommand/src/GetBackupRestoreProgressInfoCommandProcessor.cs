/*
 * Requests the progress of a backup or restore scenario together with the computers assigned to
 * it, and returns a BackupRestoreInfo on the command. Pack checks the scenario name, then writes
 * the scenario name, UUID, MAC address, sort key, requested items, and start number after the base
 * header. UnPack reads the reply in three parts. First come the total count and page number. Next
 * is a count-prefixed list of assigned machines with six strings each. Last is one fixed block of
 * scenario status fields, written into the status object that BackupRestoreInfo exposes. Every
 * field is read in a fixed order.
 */
using System;

using Caltetix.Dpm.Model;
using Caltetix.Dpm.Communication;

namespace Caltetix.Dpm.Command
{
	/// <summary>
	/// [******] コマンド処理クラス [******]
	/// 
	/// コンピュータの実行済み/実行中のシナリオの処理状況の詳細情報取得コマンドの処理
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
	public class GetBackupRestoreProgressInfoCommandProcessor : WinlinuxCommandProcessor
	{
		/// <summary>
        /// [******] コンストラクタ [******]
        /// 
		/// コンストラクタ
		/// </summary>
		/// <param name="getbackuprestoreprogressinfo">コマンドオブジェクト</param>
		public GetBackupRestoreProgressInfoCommandProcessor(GetBackupRestoreProgressInfoCommand getbackuprestoreprogressinfo)
		{
			Command = getbackuprestoreprogressinfo;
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
			// Only the scenario name is checked. The UUID, MAC address, and the three integers are
			// sent exactly as the command holds them.
			DpmLog.Trace.Info(ResourceMessages.GetMessageFromResource(ResourceMessages.ENTER));
			//引数chkのエラーチェック
			if (string.IsNullOrEmpty((Command as GetBackupRestoreProgressInfoCommand).SendScenarioName))
			{
				// A null or empty SendScenarioName passes this resource key to CheckParamWarnLog.
				CheckParamWarnLog(ResourceMessages.SCENARIONAME_NULLOREMPTY);
			}

			lock (connect)
			{
				// 親クラスのPackメソッドを実行して共通タグを送ります
				base.Pack(connect);

				//シナリオ名
				connect.WriteString((Command as GetBackupRestoreProgressInfoCommand).SendScenarioName, this.Command.IsOldApi);
				// After the name, two strings follow: UUID, then MAC. After those come three ints:
				// SortKey, RequestItems, and BeginNum, in that order before the end marker.
				DpmLog.Trace.Info(string.Format(ResourceMessages.GetMessageFromResource(ResourceMessages.SCENARIONAME), (Command as GetBackupRestoreProgressInfoCommand).SendScenarioName));
				//UUID
                connect.WriteString((Command as GetBackupRestoreProgressInfoCommand).SendUUID, this.Command.IsOldApi);
				//MACアドレス
                connect.WriteString((Command as GetBackupRestoreProgressInfoCommand).SendMacAddress, this.Command.IsOldApi);
				//SortKey
				connect.WriteInt((Command as GetBackupRestoreProgressInfoCommand).SortKey);
				//RequestItems
				connect.WriteInt((Command as GetBackupRestoreProgressInfoCommand).RequestItems);

				// スタートNO
				connect.WriteInt((Command as GetBackupRestoreProgressInfoCommand).BeginNum);
				
				// シリアル終了
				connect.WriteSerialEnd();
			}

			DpmLog.Trace.Info(ResourceMessages.GetMessageFromResource(ResourceMessages.LEAVE));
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
			DpmLog.Trace.Info(ResourceMessages.GetMessageFromResource(ResourceMessages.ENTER));
			bool resultValue = false;
			
			lock (connect)
			{
				// The body below is parsed whatever base.UnPack returns. Its result is only handed
				// back to the caller.
				resultValue = base.UnPack(connect);

				//応答情報
				BackupRestoreInfo recBackupInfo = new BackupRestoreInfo();

				// サーバから受け取った情報を代入
				recBackupInfo.TotalCount = connect.ReadPositiveInt();
				DpmLog.Trace.Debug(string.Format(ResourceMessages.GetMessageFromResource(ResourceMessages.RECORDCOUNT), recBackupInfo.TotalCount));

				// サーバから受けとった情報を代入
				recBackupInfo.PageNum = connect.ReadPositiveInt();
				// PageNum is read right after TotalCount. Both are logged at debug level only.
				DpmLog.Trace.Debug(string.Format(ResourceMessages.GetMessageFromResource(ResourceMessages.PAGENUMBER), recBackupInfo.PageNum));

				// サーバから受け取った、アサインしているコンピュータの数を表すデータを代入
				int machinelistSize = connect.ReadPositiveInt();
				DpmLog.Trace.Debug(string.Format(ResourceMessages.GetMessageFromResource(ResourceMessages.COMPUTERCOUNT), machinelistSize));

				// The array length equals the count read above. A count of zero leaves an empty
				// array, and the loop is skipped.
				AssignmentMachine[] machinelist = new AssignmentMachine[machinelistSize];
				int i = 0;
				while (i < machinelist.Length)
				{
					machinelist[i] = new AssignmentMachine();
					// Each machine has six strings in order: group name, computer name, host name,
					// UUID, MAC address, and status. The UUID, MAC address, and status are logged
					// as they arrive.
					machinelist[i].GroupName = connect.ReadString(this.Command.IsOldApi);
					machinelist[i].ComputerName = connect.ReadString(this.Command.IsOldApi);
					machinelist[i].HostName = connect.ReadString(this.Command.IsOldApi);
					machinelist[i].UUID = connect.ReadString(this.Command.IsOldApi);
					DpmLog.Trace.Info(string.Format(ResourceMessages.GetMessageFromResource(ResourceMessages.UUID), machinelist[i].UUID));
					machinelist[i].MacAddress = connect.ReadString(this.Command.IsOldApi);
					DpmLog.Trace.Info(string.Format(ResourceMessages.GetMessageFromResource(ResourceMessages.MAC), machinelist[i].MacAddress));
					machinelist[i].Status = connect.ReadString(this.Command.IsOldApi);
					DpmLog.Trace.Info(string.Format(ResourceMessages.GetMessageFromResource(ResourceMessages.STATUS), machinelist[i].Status));
					// Advancing i only after all six reads keeps each array slot matched to one
					// complete machine entry.
					i++;
				}
				// The machine list is read completely before the scenario status block, which
				// starts right after the last machine.
				recBackupInfo.AssignmentMachines = machinelist;

				// ScenarioStatusInfos is taken from the new BackupRestoreInfo rather than created
				// here, so the fields below fill the instance that property returns.
				ScenarioStatusInfo senarioStatusInfoValue = recBackupInfo.ScenarioStatusInfos;
				// サーバから受け取ったシナリオ名を代入
				senarioStatusInfoValue.ScenarioName = connect.ReadString(this.Command.IsOldApi);
				// Start and end times arrive as strings and are stored without parsing.
				senarioStatusInfoValue.StartTimeScenario = connect.ReadString(this.Command.IsOldApi);
				// Next come six ints for disk and partition counters, a verify flag, four Int64
				// sizes, and a single unit byte. After those are two target counts, a
				// remaining-time string, progress, and button state. The last field is an int
				// converted by DataAccessHelper.ReadEnum with BRScenarioType.Assist as its
				// fallback argument.
				senarioStatusInfoValue.EndTimeScenario = connect.ReadString(this.Command.IsOldApi);
				// 処理状況を表すパラメータを取得
				// 処理中のディスク数
				senarioStatusInfoValue.TotalDiskNum = connect.ReadInt();
				// 処理対象のディスク数
				senarioStatusInfoValue.DiskNum = connect.ReadInt();
				// 処理中のディスクの領域
				senarioStatusInfoValue.PartitionNumber = connect.ReadInt();
				// 処理対象のディスク
				senarioStatusInfoValue.TotalPartition = connect.ReadInt();
				// 読み取りなし(0)
				senarioStatusInfoValue.CurrentDiskNum = connect.ReadInt();
				// 読み取りなし(0)
				senarioStatusInfoValue.CurrentPartitionNum = connect.ReadInt();
				// ベリファイ
				senarioStatusInfoValue.Verify = connect.ReadBoolean();
				// 処理済みディスク容量
				senarioStatusInfoValue.TransferSize = connect.ReadInt64();
				// 処理対象ディスク容量
				senarioStatusInfoValue.TransferMaxSize = connect.ReadInt64();
				// ベリファイ実行の場合は、ベリファイ済みディスク容量
				// ベリファイを実行しない場合は、処理されてない(0)
				senarioStatusInfoValue.CheckedSize = connect.ReadInt64();
				// ベリファイ実行の場合は、ベリファイ対象ディスク容量
				// ベリファイを実行しない場合は、処理されない(0)
				senarioStatusInfoValue.CheckedMaxSize = connect.ReadInt64();
				// 容量単位
                senarioStatusInfoValue.SizeUnit = ((UnitOfSize)connect.ReadByte()).ToString();
				// SizeUnit, set just above, holds the UnitOfSize name for the byte. A byte with no
				// named member turns into its number as text, for example "7". The four sizes
				// logged here use that unit.
				DpmLog.Trace.InfoFormat("TransferSize = {0}, TransferMaxSize = {1}, CheckedSize = {2}, CheckedMaxSize = {3}, UnitofSize = {4}",
					senarioStatusInfoValue.TransferSize, senarioStatusInfoValue.TransferMaxSize, senarioStatusInfoValue.CheckedSize, senarioStatusInfoValue.CheckedMaxSize, senarioStatusInfoValue.SizeUnit);
				// ターゲット開始台数
				senarioStatusInfoValue.StartTargetNum = connect.ReadInt();
				// 処理済みターゲット台数
				senarioStatusInfoValue.NowTargetNum = connect.ReadInt();
				// 残り時間
				senarioStatusInfoValue.RemainderTime = connect.ReadString(this.Command.IsOldApi);
				// 進捗状況
				senarioStatusInfoValue.Progress = connect.ReadInt();
				// ボタン状態
				senarioStatusInfoValue.Button = connect.ReadInt();
				// シナリオ種別(マスターデータ)
				senarioStatusInfoValue.ScenarioType = (BRScenarioType) DataAccessHelper.ReadEnum(
					typeof(BRScenarioType), connect.ReadInt(), BRScenarioType.Assist);

				// 応答情報
				(Command as GetBackupRestoreProgressInfoCommand).RecBackupInfo = recBackupInfo;
			}
			DpmLog.Trace.Info(ResourceMessages.GetMessageFromResource(ResourceMessages.LEAVE));

			// Returns the base header result. RecBackupInfo has been set on the command in either
			// case.
			return resultValue;
		}
	}
}
