/*
 * Gets the allowed auto-update client count from the management server. Pack sends the base
 * header, a fixed OS type of 0, and the end marker. After a successful header, UnPack reads one
 * integer and discards it. It then reads a string and converts it with Convert.ToInt32 into
 * RecAUResultMaxNum.
 */
using System;

using Caltetix.Dpm.Model;
using Caltetix.Dpm.Communication;

namespace Caltetix.Dpm.Command
{
	/// <summary>
	/// [******] コマンド処理クラス [******]
	/// 
	/// 自動更新許可台数取得コマンドの処理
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
	public class GetAUResultMaxNumCommandProcessor : WinlinuxCommandProcessor
	{
		/// <summary>
        /// [******] コンストラクタ [******]
        /// 
		/// コンストラクタ
		/// </summary>
		/// <param name="getauresultmaxnum">コマンドオブジェクト</param>
		public GetAUResultMaxNumCommandProcessor(GetAUResultMaxNumCommand getauresultmaxnum)
		{
			Command = getauresultmaxnum;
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
			// The lock covers the header, the fixed 0, and the end marker, so they go out as one
			// uninterrupted request.
			lock (connect)
			{
				// 親クラスのPackメソッドを実行して共通タグを送ります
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
				// A failed header skips both reads below, and RecAUResultMaxNum is left unchanged.
				resultValue = base.UnPack(connect);
				if (resultValue)
				{
					// This integer is read only to advance the stream; its value is never used.
					// The number that matters arrives as the following string. For example, the
					// text "250" becomes 250. Non-numeric text makes Convert.ToInt32 throw
					// FormatException, and values outside Int32 make it throw OverflowException.
					connect.ReadInt();

					//応答情報
					(Command as GetAUResultMaxNumCommand).RecAUResultMaxNum = System.Convert.ToInt32(connect.ReadString(this.Command.IsOldApi));
				}
			}
			DpmLog.Trace.Info(ResourceMessages.GetMessageFromResource(ResourceMessages.LEAVE));
				
			// Returns the header result from base.UnPack.
			return resultValue;
		}
	}
}
