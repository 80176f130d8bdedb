/*
 * Reads the auto-update options from the management server into an AutoUpdateOption on the
 * GetAUOptionCommand. Pack sends the base header, a fixed integer 0 in the OS type slot, and the
 * end marker, so nothing from the command besides the base header affects the request. When the
 * base header reports success, UnPack reads the maximum client count, the maximum transfer rate, a
 * control flag and a default value. It then passes the connection to
 * WinlinuxObjectBaseProtocol.ObjectReceiveProtocol to fill the time setting object.
 */
using System;

using Caltetix.Dpm.Model;
using Caltetix.Dpm.Communication;

namespace Caltetix.Dpm.Command
{
	/// <summary>
	/// [******] コマンド処理クラス [******]
	/// 
	/// 自動更新詳細情報取得のコマンド処理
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
	public class GetAUOptionCommandProcessor : WinlinuxCommandProcessor
	{
		/// <summary>
        /// [******] コンストラクタ [******]
        /// 
		/// コンストラクタ
		/// </summary>
		/// <param name="getauoption">コマンドオブジェクト</param>
		public GetAUOptionCommandProcessor(GetAUOptionCommand getauoption)
		{
			Command = getauoption;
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
			DpmLog.Trace.Info(ResourceMessages.GetMessageFromResource(ResourceMessages.ENTER));
			// The OS type is written as 0 on every call. No field of the command is consulted for
			// it.
			lock (connect)
			{
				// 親クラスのPackメソッドを実行して共通タグを送ります。
				base.Pack(connect);

				// OS種別
				connect.WriteInt(0);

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
				// Only a successful header is followed by option fields. Otherwise the command's
				// RecAutoUpdateOption keeps whatever it held before.
				resultValue = base.UnPack(connect);

				// The read order is max clients, max transfer rate, control flag, default value,
				// and finally the time setting block. The time setting is filled in place through
				// the AuTimeSetting instance that the new AutoUpdateOption exposes, and
				// ObjectReceiveProtocol also receives the command.
				if (resultValue)
				{
					//応答情報
					AutoUpdateOption recautoupdateoption = new AutoUpdateOption();

					//MAXクライアント数
					recautoupdateoption.MaxClient = connect.ReadInt();

					//MAX転送レート
					recautoupdateoption.MaxTransferRate = connect.ReadInt();

					// MAXクライアント数の制御
                    recautoupdateoption.MaxTransferRateControl = connect.ReadBoolean();
					
					// Default値
                    recautoupdateoption.AuDefault = connect.ReadInt();

                    //通信許可時間設定
                    WinlinuxObjectBaseProtocol.ObjectReceiveProtocol(recautoupdateoption.AuTimeSetting, connect, Command);

					// 応答情報
					(Command as GetAUOptionCommand).RecAutoUpdateOption = recautoupdateoption;
				}
			}
			DpmLog.Trace.Info(ResourceMessages.GetMessageFromResource(ResourceMessages.LEAVE));

			// Returns the header result. True means RecAutoUpdateOption has been replaced.
			return resultValue;
		}
	}
}
