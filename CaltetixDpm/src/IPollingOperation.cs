using System.Collections.Generic;
using Caltetix.Dpm.Model;

namespace Caltetix.Dpm
{
    /// <summary>
    /// 轮询操作
    /// </summary>
    public interface IPollingOperation
    {
        /// <summary>
        /// 开始
        /// </summary>
        IList<string> StartForwardPolling();
        /// <summary>
        /// 获取
        /// </summary>
        IList<string> GetForwardPolling();
        /// <summary>
        /// 停止
        /// </summary>
        IList<string> StopForwardPolling();
    }
}
