/*
 * Creates the model object for an interface type. The model code and the command layer ask for a
 * new object by its interface (for example IComputerInfo) and get the concrete class below, so
 * the protocol layer, which dispatches on the exact runtime type, always sees these classes.
 */
using System;
using System.Collections.Generic;

namespace Caltetix.Dpm.Model
{
    /// <summary>
    /// Model object factory
    /// </summary>
    public static class ResourceFactory
    {
        /// <summary>
        /// Interface type to the constructor of its class.
        /// </summary>
        private static readonly Dictionary<Type, Func<object>> creators = new Dictionary<Type, Func<object>>
        {
            { typeof(IAccountInfo), () => new AccountInfo() },
            { typeof(IAPInfo), () => new APInfo() },
            { typeof(IBackupInfo), () => new BackupInfo() },
            { typeof(IComputerInfo), () => new ComputerInfo() },
            { typeof(IDetailSetInfo), () => new DetailSetInfo() },
            { typeof(IDiskInfo), () => new DiskInfo() },
            { typeof(IDpmManagerInfo), () => new DpmManagerInfo() },
            { typeof(IDpmServerInfo), () => new DpmServerInfo() },
            { typeof(IExecutionInfo), () => new ExecutionInfo() },
            { typeof(IGroupInfo), () => new GroupInfo() },
            { typeof(IHWInfo), () => new HWInfo() },
            { typeof(IHotfixInfo), () => new HotfixInfo() },
            { typeof(IImageInfo), () => new ImageInfo() },
            { typeof(IMachineInfo), () => new MachineInfo() },
            { typeof(IOSInfo), () => new OSInfo() },
            { typeof(IPartitionInfo), () => new PartitionInfo() },
            { typeof(IScenarioGroupInfo), () => new ScenarioGroupInfo() },
            { typeof(IScenarioInfo), () => new ScenarioInfo() },
        };

        /// <summary>
        /// Creates a new object of the class that stands for the given interface.
        /// </summary>
        /// <param name="type">interface type</param>
        /// <returns>new object</returns>
        /// <exception cref="ArgumentException">no class for the type</exception>
        public static object CreateObject(Type type)
        {
            Func<object> creator;
            if (type == null || !creators.TryGetValue(type, out creator))
            {
                throw new ArgumentException("No model class for " + type, "type");
            }
            return creator();
        }
    }
}
