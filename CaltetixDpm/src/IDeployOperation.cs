/*
 * Declares the scenario execution operations: starting and stopping scenarios for chosen computers
 * or a whole group, running backup-restore scenarios by name, assigning scenarios, writing
 * parafile and prep settings, clearing status flags, and reading progress and errors. Computers
 * are named either by ComputerIdentifier lists or by a uuid and MAC address string pair.
 * Group-wide calls take a group id plus a ReflectSign. The progress queries page through their
 * rows with a sort key, an item count and a start number.
 */
using System.Collections.Generic;
using Caltetix.Dpm.Model;

namespace Caltetix.Dpm
{
    /// <summary>
    /// Several operations come as overloads: StartScenario with and without a RequestMode,
    /// UpdateScenarioAssignment for a list or for one IComputerInfo under the same AssignmentMode,
    /// and StopScenarioForBackupRestore by scenario name alone or with a uuid and MAC address.
    /// SetPrepInfo is overloaded on PrepCompInfo and LinuxRepInfo, so the argument's static type
    /// picks the overload at compile time.
    /// </summary>
    public interface IDeployOperation
    {
        /// <summary>开始反复交付</summary>
        /// <param name="computers">对象计算机的一览集合</param>
        void StartScenario(IList<ComputerIdentifier> computers);
        /// <summary>为了实现定时执行，特别实现的开始场景的API</summary>
        /// <param name="computers">对象计算机的一览集合</param>
        /// <param name="mode">开始模式kind</param>
        void StartScenario(IList<ComputerIdentifier> computers, RequestMode mode);
        /// <summary>停止反复交付</summary>
        /// <param name="computers">对象计算机的一览集合</param>
        void StopScenario(IList<ComputerIdentifier> computers);
        /// <summary>通过组并实行反复交付</summary>
        /// <param name="GroupId">组的Id</param>
        /// <param name="reflectSign">强制反映标志</param>
        void SnrExecForGrp(string GroupId, ReflectSign reflectSign);
        /// <summary>通过组并停止反复交付</summary>
        /// <param name="GroupId">组的Id</param>
        /// <param name="reflectSign">强制反映标志</param>
        void SnrStopForGrp(string GroupId, ReflectSign reflectSign);
        /// <summary>开始备份还原场景</summary>
        /// <param name="scenarioName">场景名</param>
        void StartScenarioForBackupRestore(string scenarioName);
        /// <summary>停止备份还原场景</summary>
        /// <param name="scenarioName">场景名</param>
        void StopScenarioForBackupRestore(string scenarioName);
        /// <summary>停止备份还原场景</summary>
        /// <param name="scenarioName">场景名</param>
        /// <param name="uuid">指定的uuid</param>
        /// <param name="macAddress">指定的Mac地址</param>
        void StopScenarioForBackupRestore(string scenarioName,string uuid,string macAddress);
        /// <summary>setting场景</summary>
        /// <param name="computerInfo">对象上setting场景</param>
        /// <param name="mode">更新模式（只追加，追加＋置换，只Replace）</param>
        void UpdateScenarioAssignment(IList<IComputerInfo> computerInfo, AssignmentMode mode);
        /// <summary>为一台计算机setting场景</summary>
        /// <param name="computerInfo">对象上setting场景</param>
        /// <param name="mode">更新模式（只追加，追加＋置换，只Replace）</param>
        void UpdateScenarioAssignment(IComputerInfo computerInfo, AssignmentMode mode);

        /// <summary>通过组针对服务器进行场景setting</summary>
        /// <param name="groupId">组Id</param>
        /// <param name="reflectSign">强制反映标志</param>
        /// <param name="scenarioName">对象场景名</param>
        /// <param name="scenarioSchedule">场景的预约执行状态(0:无的、1：执行有)</param>
        /// <param name="scheduleTime">场景的预约执行时间(目标的UTC时间)</param>
        void SnrAssignUpdateForGrp(string groupId, ReflectSign reflectSign, string scenarioName, int scenarioSchedule, string scheduleTime);
        /// <summary>更改Parafile设定</summary>
        /// <param name="parafileInfo">对象的计算机Setting信息</param>
        void ChangeParafileInfo(ParafileInfo parafileInfo);
        /// <summary>设置到PREP信息</summary>
        /// <param name="prepInfo">对象的计算机Setting信息</param>
        void SetPrepInfo(PrepCompInfo prepInfo);
        /// <summary>重置Linux准备文件</summary>
        /// <param name="prepInfo">对象的计算机Setting信息</param>
        void SetPrepInfo(LinuxRepInfo prepInfo);
        /// <summary>获得所有备份还原的场景名</summary>
        /// <returns>备份还原场景一览</returns>
        string[] GetScenarioNameForBackupRestore();
        /// <summary>取得在执行备份还原场景中的计算机名</summary>
        /// <param name="scenarioName">场景名</param>
        /// <returns>计算机名一览</returns>
        string[] GetComputerNameFromScenario(string scenarioName);
        /// <summary>清除指定的计算机的状态信息</summary>
        /// <param name="uuid">指定计算机的UUID</param>
        /// <param name="macAddress">指定计算机的Mac地址</param>
        void ClearStatusInfoForComputer(string uuid, string macAddress,ClearsStastusKind statusKind);
        /// <summary>清除状态信息</summary>
        /// <param name="finishTag">完成标志</param>
        /// <param name="scenarioError">场景错误标志</param>
        /// <param name="stopTag">停止标志</param>
        /// <param name="wakeOnLanError">WakeOnLan错误标志</param>
        void ClearStatusInfo(bool finishTag, bool scenarioError, bool stopTag, bool wakeOnLanError);
        /// <summary>
        /// Returns the progress of one backup-restore scenario, narrowed by uuid and MAC address,
        /// with rows ordered by sortKey. iRequestItems and iBeginNum are the item count and the
        /// display start number, as the package history list documents the same parameter names.
        /// </summary>
        BackupRestoreInfo GetBackupRestoreProgressInfo(string scenarioName, string uuid, string macAddress,int sortKey, int iRequestItems, int iBeginNum);
        /// <summary>
        /// Returns a ComputerListInfo, the same type that GetDirectCMPOfCMPGrp returns in the
        /// resource operations. The rows are filtered by statusConditions, a group name and one
        /// ComputerIdentifier, and use the same count and start paging as the call above.
        /// </summary>
        ComputerListInfo GetScenarioProgressInfo(int statusConditions, int sortKey, int iRequestItems, int iBeginNum, string GroupName, ComputerIdentifier UUIDAndMac  );
        /// <summary>
        /// Returns the error detail for one computer, named by the same uuid-then-MAC pair that
        /// ClearStatusInfoForComputer uses.
        /// </summary>
        ScenarioExecuteErrorDetail GetScenarioExecuteErrorDetail(string uuid, string macAddress);
        /// <summary>
        /// Takes macAddress before uuid, the reverse of every other uuid and MAC pair in this
        /// interface. Both are strings, so swapped arguments still compile. The file arrives as a
        /// raw byte array together with an adminpwd string and an int type.
        /// </summary>
        void PrepFileCopy(string macAddress, string uuid, string adminpwd, byte[] filedata, int type);
    }
}
