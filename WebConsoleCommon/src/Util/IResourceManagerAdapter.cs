/*
 * Contract for looking up a message string and an object by name.
 */
namespace WebConsole.Common.Util
{
    /// <summary>
    /// 资源管理器适配接口
    /// </summary>
    public interface IResourceManagerAdapter
    {
        string GetMessage(string key);
        object GetObject(string name);
    }
}
