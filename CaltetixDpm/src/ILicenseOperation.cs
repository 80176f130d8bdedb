using System.Collections.Generic;
using Caltetix.Dpm.Model;

namespace Caltetix.Dpm
{
    /// <summary>
    /// 许可证操作
    /// </summary>
    public interface ILicenseOperation
    {

        /// <summary>
        /// 取得已经登记的许可证
        /// </summary>
        /// <param name="LicenseCount">用户认可数</param>
        /// <param name="ComputerCount">所管理的计算机的台数</param>
        /// <returns>许可证 </returns>
        LicenseInfo[] GetRegisterLicense(out int LicenseCount, out int ComputerCount);

        /// <summary>
        ///  执行参数数字
        ///  删除许可证
        /// </summary>
        /// <param name="licenseKey">需要删除的许可证</param>

        void DeleteLicenseKey(string licenseKey);

        /// <summary>
        ///  执行参数数字
        ///  删除许可证
        /// </summary>
        /// <param name="licenseKeys">需要删除的许可证类集</param>
        /// <param name="mode">操作模式-继续(FORCE)/放弃(GIVEUP)</param>
        /// <returns>操作的结果集</returns>
        IList<OperateResult> DeleteLicenseKey(IList<string> licenseKeys, OperateMode mode);

        /// <summary>
        /// 添加许可证
        /// </summary>
        /// <param name="licenseKey">需要添加的许可证</param>
        void AddLicenseKey(string licenseKey);
    }
}
