/*
 * Requests auto-update log records from the management server and returns a batch of them together
 * with a total count. Pack writes the base header, a kind code chosen from SendType, the numeric
 * SendType as a string, and SendItems as a string. For ALL requests only, it then writes two more
 * strings before the end marker. UnPack reads a total record count, the number of records in this
 * reply, and eight fields per record, provided the base header reports success. It wraps the
 * records in an AutoUpdateLogListInfo set on the command. Both methods lock the connection for
 * their whole exchange.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using Caltetix.Dpm.Model;
using Caltetix.Dpm.Communication;

namespace Caltetix.Dpm.Command
{
	/// <summary>
	/// [******] コマンド処理クラス [******]
	/// 
	/// 自動更新ログ取得のコマンド処理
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
	public class GetAULogInfoCommandProcessor : WinlinuxCommandProcessor
	{
        //処理項目のバイトサイズを計算するためのデータ
        private const Int32 CONSTANT = 500;

		/// <summary>
        /// [******]コンストラクタ[******]
        /// 
		/// コンストラクタ
		/// </summary>
		/// <param name="command">コマンドオブジェクト</param>
		public GetAULogInfoCommandProcessor(GetAULogInfoCommand command)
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
			DpmLog.Trace.Info(ResourceMessages.GetMessageFromResource(ResourceMessages.ENTER));
			lock (connect)
			{
				// 親クラスのPackメソッドを実行して共通タグを送ります
				base.Pack(connect);

				// SendType chooses the kind code: 4 for ALL and 2 for every other kind. The same
				// test decides whether two trailing strings are sent: an empty string and
				// SendStartNum as text. The number of fields on the wire therefore differs by
				// kind.
				if((Command as GetAULogInfoCommand).SendType == AutoUpdateLogRequestKind.ALL)
				{
					//処理種別 ALL scenario
                    connect.WriteInt(4);
				}
				else
				{
					//処理種別 SPECIFIC group or scenario
                    connect.WriteInt(2);
				}
				// After this log line, SendType is sent a second time as its underlying integer
				// value converted to a string, followed by SendItems converted with ToString.
				DpmLog.Trace.Info(string.Format(ResourceMessages.GetMessageFromResource(ResourceMessages.AUTOUPDATELOGREQESTKIND), (Command as GetAULogInfoCommand).SendType));

				//検索対象グループ/シナリオ名
				connect.WriteString(((int)(Command as GetAULogInfoCommand).SendType).ToString(), this.Command.IsOldApi);

                //検索対象種別(ログ種別、検索対象)
                connect.WriteString((Command as GetAULogInfoCommand).SendItems.ToString(), this.Command.IsOldApi);

                //SPECIFIC group or sceanario	
				if ((Command as GetAULogInfoCommand).SendType == AutoUpdateLogRequestKind.ALL)
				{
                    // ALL scenario はMACアドレスはないので、空文字を代入
                    connect.WriteString("", this.Command.IsOldApi);
                    //開始位置
                    connect.WriteString((Command as GetAULogInfoCommand).SendStartNum.ToString(), this.Command.IsOldApi);
				}

                // シリアル終了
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
				// The base header decides whether any log records follow. On failure the command's
				// RecAULogInfo is not assigned.
				resultValue = base.UnPack(connect);
				
				if (resultValue)
				{
					//応答情報
					AutoUpdateLogListInfo recAULogInfo = new AutoUpdateLogListInfo();

					//ログの総件数
					recAULogInfo.TotalNum = connect.ReadPositiveInt();
					// TotalNum and the count read next are separate values. Only the second
					// controls how many records are read from this reply, so the two can differ.
					DpmLog.Trace.Debug(string.Format(ResourceMessages.GetMessageFromResource(ResourceMessages.RECORDCOUNT), recAULogInfo.TotalNum));

					//ログ数
					int logsize = connect.ReadPositiveInt();
					DpmLog.Trace.Debug(string.Format(ResourceMessages.GetMessageFromResource(ResourceMessages.LOGCOUNT), logsize));
                    // The list is pre-sized to the count just read. A count of zero yields an
                    // empty list that is still assigned to AutoUpdateLogInfos.
                    IList<AutoUpdateLogInfo> list = new System.Collections.Generic.List<AutoUpdateLogInfo>(logsize);
					for (int i = 0; i < logsize; i++)
					{
						// Each record has, in order: five strings (date, time, MAC address,
						// computer name, log type), an int converted by DataAccessHelper.ReadEnum
						// with AuLogKind.Info as its fallback argument, an int detail index, and a
						// detail string.
						AutoUpdateLogInfo info = new AutoUpdateLogInfo();
						//年月日
						info.Date = connect.ReadString(this.Command.IsOldApi);
						//時分秒
						info.Time = connect.ReadString(this.Command.IsOldApi);
						//MACアドレス
						info.MacAddress = connect.ReadString(this.Command.IsOldApi);
						//クライアント名
						info.ComputerName = connect.ReadString(this.Command.IsOldApi);
						//ログ種別
						info.LogType = connect.ReadString(this.Command.IsOldApi);
						//ログの種類
						info.LogKind = (AuLogKind) DataAccessHelper.ReadEnum(typeof(AuLogKind), 
							connect.ReadInt(), AuLogKind.Info);
						//詳細タイプ
						info.DetailIndex = connect.ReadInt();
						//ログ詳細
						info.DetailInfo = connect.ReadString(this.Command.IsOldApi);
						// Records are added in the order the server sent them.
						list.Add(info);
					}
					// 自動更新ログ情報
					recAULogInfo.AutoUpdateLogInfos = list;

					// 応答情報
					(Command as GetAULogInfoCommand).RecAULogInfo = recAULogInfo;
				}
			}
			DpmLog.Trace.Info(ResourceMessages.GetMessageFromResource(ResourceMessages.LEAVE));

			// Returns the header result. True means RecAULogInfo holds the total count and the
			// records.
			return resultValue;
		}
	}
}
