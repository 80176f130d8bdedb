/*
 * Static factory that picks the protocol processor for an agent kind. The private constructor
 * means it cannot be instantiated.
 */
using System;
using Caltetix.Dpm.Model;

namespace Caltetix.Dpm.Command
{
	/// <summary>
	/// プロトコルプロセッサ管理クラス
	/// </summary>
	public sealed class ProtocolProcessorManager     
	{
		/// <summary>
		/// プロトコルプロセッサ管理クラス
		/// </summary>
		ProtocolProcessorManager()
		{
		}

		/// <summary>
		/// プロトコルプロセッサを取得する
		/// </summary>
		/// <param name="kind">対象エージェントの種別</param>
		/// <returns>プロトコルプロセッサ</returns>
		static public IProtocolProcessor GetProtocolProcessor(DpmKind kind)
		{
			DpmLog.Trace.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.ENTER));
			// Only DpmKind.Winlinux yields a processor. Any other kind returns null, so callers
			// must check the result.
			IProtocolProcessor processor = null;
			if (kind.Equals(DpmKind.Winlinux))
			{
				processor = new WinlinuxProtocolProcessor();
			}
			DpmLog.Trace.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.LEAVE));
			return processor;
		}
	}
}
