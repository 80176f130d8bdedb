namespace Caltetix.Dpm
{
	/// <summary>
	/// 同期の委譲型。
	/// </summary>
	public delegate void ExportErrorDetailDelegate();
		
}
