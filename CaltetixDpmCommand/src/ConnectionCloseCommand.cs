namespace Caltetix.Dpm.Command
{
    /// <summary>
    /// 記事省略
    /// </summary>
    public class ConnectionCloseCommand : WinlinuxCommand
    {
    }
}
