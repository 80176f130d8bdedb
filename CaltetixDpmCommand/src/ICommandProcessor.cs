/*
 * Declares a command processor that runs a command and logs its success or failure.
 */
using System;

namespace Caltetix.Dpm.Command
{
	public interface ICommandProcessor
	{
		/// <summary>
		/// 通信したいMMからACCEPT文字を受け取るまでの処理を記述する。
		/// </summary>
		void Execute();

		void LogSuccess();

		void LogFailure(Exception ex);
	}
}
