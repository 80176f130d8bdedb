/*
 * Requests the auto-update time setting of a single computer, identified by UUID and MAC address.
 * Pack first checks the ComputerIdentifier from the command and only then touches the connection.
 * Under a lock on the connection, it writes the base header, the UUID, the MAC address, and the
 * end marker. When the base header reports success, UnPack fills a new AutoUpdateTimeSetting
 * through WinlinuxObjectBaseProtocol.ObjectReceiveProtocol and stores it on the command as
 * RecAuTimeSetting.
 */
using System;

using Caltetix.Dpm.Model;
using Caltetix.Dpm.Communication;

namespace Caltetix.Dpm.Command
{
	/// <summary>
	/// [******] コマンド処理クラス [******]
	/// 
	/// 自動更新時間情報取得のコマンド処理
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
	public class GetAUTimeCommandProcessor : WinlinuxCommandProcessor
	{
		/// <summary>
        /// [******] コンストラクタ [******]
        /// 
		/// コンストラクタ
		/// </summary>
		/// <param name="command">コマンドオブジェクト</param>
		public GetAUTimeCommandProcessor(GetAUTimeCommand command)
		{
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
			// The identifier is read once from the command, and the same instance is both checked
			// and sent.
			DpmLog.Trace.Info(ResourceMessages.GetMessageFromResource(ResourceMessages.ENTER));
			//コンピュータID情報を抽出
			ComputerIdentifier computerIdentifier = (Command as GetAUTimeCommand).SendComputerIdentifier;

			//引数がnullのエラーチェック
			if (computerIdentifier == null)
			{
				// Each failed check passes its own resource key to CheckParamWarnLog. The checks
				// run in a fixed order: null identifier, then null UUID or MAC, then both empty.
				CheckParamWarnLog(ResourceMessages.COMPUTERIDENTIFIER_NULL);
			}
			if (computerIdentifier.UUID == null || computerIdentifier.MACAddress == null)
			{
				CheckParamWarnLog(ResourceMessages.UUIDORMAC_NULL);
			}
			// Only the case where both values are empty is flagged. One empty value with the other
			// set passes this check; for example, an empty UUID with a MAC address given.
			if (computerIdentifier.UUID.Equals(string.Empty) && computerIdentifier.MACAddress.Equals(string.Empty))
			{
				CheckParamWarnLog(ResourceMessages.BOTHUUIDANDMAC_EMPTY);
			}

			// The request is sent with UUID before MAC address, and each string read in the same
			// order by the server side of this exchange.
			lock (connect)
			{
				// 親クラスのPackメソッドを実行して共通タグを送ります
				base.Pack(connect);

				//UUID
                connect.WriteString(computerIdentifier.UUID, this.Command.IsOldApi);
				DpmLog.Trace.Info(string.Format(ResourceMessages.GetMessageFromResource(ResourceMessages.UUID), computerIdentifier.UUID));
				//MACアドレス
                connect.WriteString(computerIdentifier.MACAddress, this.Command.IsOldApi);
				DpmLog.Trace.Info(string.Format(ResourceMessages.GetMessageFromResource(ResourceMessages.MAC), computerIdentifier.MACAddress));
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
				// Only a successful header is followed by the time setting block.
				resultValue = base.UnPack(connect);

				if (resultValue)
				{
					// The whole layout of the time setting is parsed by ObjectReceiveProtocol,
					// which receives the new object, the connection, and the command.
					DpmLog.Trace.Info(ResourceMessages.GetMessageFromResource(ResourceMessages.RECEIVEBEGIN));

					//応答情報
					// 自動更新時間設定を表すオブジェクト作成
                    AutoUpdateTimeSetting recautimesetting = new AutoUpdateTimeSetting();

                    //通信許可時間設定
                    WinlinuxObjectBaseProtocol.ObjectReceiveProtocol(recautimesetting, connect, Command);
					DpmLog.Trace.Info(ResourceMessages.GetMessageFromResource(ResourceMessages.RECEIVEEND));
					// 応答情報
					(Command as GetAUTimeCommand).RecAuTimeSetting = recautimesetting;
				}
			}
			DpmLog.Trace.Info(ResourceMessages.GetMessageFromResource(ResourceMessages.LEAVE));

			// Returns the header result. True means RecAuTimeSetting now holds a freshly filled
			// object.
			return resultValue;
		}
	}
}
