using System.Collections.Generic;
using Caltetix.Dpm.Model;

namespace Caltetix.Dpm
{
    /// <summary>
    /// 电源操作
    /// </summary>
    public interface IPowerOperation
    {
        /// <summary>
        /// 多台启动计算机
        /// </summary>
        void PowerOn(IList<ComputerIdentifier> computers);

        /// <summary>
        /// 多台PC关机
        /// </summary>
        void PowerOff(IList<ComputerIdentifier> computers);

        /// <summary>
        /// Icmbman关机
        /// </summary>
        void IcmbPowerOff(IList<ComputerIdentifier> computers);

        /// <summary>
        /// 重新操作计算机
        /// </summary>
        void Reboot(ComputerIdentifier computer);

        /// <summary>
        /// 通过组关机
        /// </summary>
        /// <param name="reflectSign">强制反映标志</param>
        void PowerOffForGrp(string GroupId, ReflectSign reflectSign);

        /// <summary>
        /// 通过组开机
        /// </summary>
        /// <param name="reflectSign">强制反映标志</param>
        void PowerOnForGrp(string GroupId, ReflectSign reflectSign);
    }
}
