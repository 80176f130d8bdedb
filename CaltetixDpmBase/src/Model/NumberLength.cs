/*
 * Holds the maximum parameter length, 128, as a shared constant.
 */
namespace Caltetix.Dpm.Model
{
	/// <summary>
	/// 数値长度限制
	/// </summary>
	public class NumberLength
	{
		public NumberLength() { }
		#region パラメータ

		public const int PARAMETMER_MAX = 128;//パラメータ最大

		#endregion
	}
}
