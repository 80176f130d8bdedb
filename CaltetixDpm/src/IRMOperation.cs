/*
 * Reaches server logs, shared folders, and a managed computer's files and hardware information.
 * The log and file-log calls page by item count and start number, with a sort key and an action
 * type. The computer-side calls identify the machine by uuid and MAC address strings.
 */
using Caltetix.Dpm.Model;

namespace Caltetix.Dpm
{
    /// <summary>
    /// 远程操作
    /// </summary>
    public interface IRMOperation
    {
        /// <summary>
        /// 取得DPM服务器日志
        /// </summary>
        /// <param name="actionType">操作履历的种类</param>
        /// <param name="sortKey">排序项目</param>
        /// <param name="iRequestItems">筛选条件</param>
        /// <param name="iBeginNum">筛选条件</param>
        LogListInfo GetAdmServerLog(int actionType, int sortKey, int iRequestItems, int iBeginNum);

        /// <summary>
        /// 删除DPM服务器日志
        /// </summary>
        void DeleteAdmServerLog();

        /// <summary>
        /// 取得共享中的文件夹的目录列表
        /// </summary>
        /// <param name="path">文件夹路径</param>
        /// <returns>文件夹名列表</returns>
        string[] GetShareFolder(string path);

        /// <summary>
        /// 取得共享中的文件的目录列表
        /// </summary>
        /// <param name="path">文件夹路径</param>
        /// <returns>文件名列表</returns>
        string[] GetShareFile(string path);

        /// <summary>
        /// 在指定的文件夹创建文件夹
        /// </summary>
        /// <param name="path">需要创建的文件夹名</param>
        void CreateFolder(string path);

        /// <summary>
        /// Takes an IComputerFileInfo, the same type GetFileSystem returns, and reports an int.
        /// </summary>
        int ExecFileSystem(IComputerFileInfo cominfor);

        /// <summary>
        /// Lists a computer's files under curpath. num, key and count have the same names and order
        /// as the paging arguments of GetDirectScenarioOfScenarioGroup.
        /// </summary>
        IComputerFileInfo GetFileSystem(string uuid, string mac, string curpath, int num, int key, int count);

        /// <summary>
        /// Returns hardware information for one computer, looked up by uuid then MAC.
        /// </summary>
        HWInfoList GetHWInfo(string uuid, string mac);
        /// <summary>
        /// 取得文件日志
        /// </summary>
        FileLogListInfo GetFileLog(int actionType, int sortKey, int iRequestItems, int iBeginNum);
    }
}
