/*
 * Manages computer groups, the computers in them, scenarios and scenario groups on the deployment
 * server. Group trees load step by step: GetAllCMPGroupForTree or GetAllComputerGroup for the
 * groups, GetDirectGrpOfCMPGrp for one group's child groups, and GetDirectCMPOfCMPGrp for its
 * member computers one page at a time. Most calls name a group by id, but MoveGroup and
 * RenameGroup use a path. GetSNROfCMPGrp counts records from 1, so records 21 to 30 need a start
 * of 21 and a count of 10. Its scenarioName filter joins several names with ';', as in "A;B".
 */
using System.Collections.Generic;
using Caltetix.Dpm.Model;

namespace Caltetix.Dpm
{
    /// <summary>
    /// 资源操作
    /// </summary>
    public interface IResourceOperation
    {
        /// <summary>
        /// 取得所有的组名和场景名 
        /// </summary>
        GroupAndScenarioNames GetAllGroupAndScenarioNames();

        /// <summary>
        /// Takes no arguments and returns a SummaryCount. This is a different type from the
        /// ResourceTreeSummaryInfo that GetResourceTreeSummaryInfo returns, so neither can stand in
        /// for the other. Of the other counting calls here, GetNewCMPCount returns a bare int, and
        /// GetSNROfCMPGrp reports its total through the allCount out parameter alongside one page
        /// of UUIDs.
        /// </summary>
        SummaryCount GetResourceSummary();

        #region biz methods.

        #region Computer tree

        /// <summary>
        /// 查询得到管理元资源树 Summary Information
        /// </summary>
        ResourceTreeSummaryInfo GetResourceTreeSummaryInfo();

     

        /// <summary>
        /// 取得指定组的详细信息
        /// </summary>
        /// <param name="groupId">要取得的组Id</param>
        /// <returns>组详细信息</returns>
        IGroupInfo GetGroup(string groupId);

        /// <summary>
        /// 新建一个group
        /// </summary>
        void AddGroupData(IGroupInfo groupInfo);

        /// <summary>
        /// 移动群
        /// </summary>
        /// <param name="sourGroupPath">移动的上级组的PATH</param>
        /// <param name="destGroupPath">当前组的PATH</param>
        void MoveGroup(string sourGroupPath, string destGroupPath);

        /// <summary>
        /// 变更群名
        /// </summary>
        /// <param name="groupPath">群的PATH</param>
        /// <param name="newGroupName">新的群名</param>
        void RenameGroup(string groupPath, string newGroupName);

        /// <summary>
        /// 更新群
        /// </summary>
        /// <param name="oldGroupId">旧的群ID</param>
        /// <param name="newGroupInfo">新的群名</param>
        /// <param name="isNetReflect">是否强制适应网络设定</param>
        /// <param name="isAUTimeReflect">是否强制适应AU时刻</param>
        void UpdateGroup(string oldGroupId, IGroupInfo newGroupInfo, ReflectSign isNetReflect, ReflectSign isAUTimeReflect);

        /// <summary>
        /// Deletes a single group by id and returns nothing, so a caller sees only a normal return
        /// or an exception. The list overload below takes group names rather than ids. Code moving
        /// from one form to the other must therefore change which value it passes, not just wrap it
        /// in a list. The two overloads differ in parameter count, so a call never resolves
        /// ambiguously between them.
        /// </summary>
        void DeleteGroup(string groupId);

        /// <summary>
        /// Batch delete by group name under an OperateMode, returning a list of OperateResult.
        /// DeleteComputer, DeleteScenario and the licence deletion overload have the same shape.
        /// The licence overload's doc comment names the modes as continue (FORCE) or give up
        /// (GIVEUP) and calls the return the set of operation results. In each of these delete
        /// pairs the single-item form returns void, so OperateResult values come only from the list
        /// forms.
        /// </summary>
        IList<OperateResult> DeleteGroup(IList<string> groupNameList, OperateMode mode);

        /// <summary>
        /// 取得所有的计算机组
        /// </summary>
        IList<IGroupInfo> GetAllComputerGroup();

        /// <summary>
        /// 查询得到绑定机器的群数据
        /// </summary>
        IList<IGroupInfo> GetAllCMPGroupForTree();

        /// <summary>
        /// 取得属于指定组的下一个组群（用于树里加载子节点）
        /// </summary>
        IList<IGroupInfo> GetDirectGrpOfCMPGrp(string groupId);

        /// <summary>
        /// 设置网络设定
        /// </summary>
        /// <param name="groupId">组id</param>
        /// <param name="setForObjectOfGrp">强制反映标志</param>
        /// <param name="Network">网络详细信息</param>
        void SetNetInfoForGrp(string groupId, ReflectSign setForObjectOfGrp, NetworkInfo Network);

        /// <summary>
        /// 取得组中成员机器对象群
        /// </summary>
        /// <param name="groupId">组id</param>
        /// <param name="numOfStartRecord">显示开始编码</param>
        /// <param name="sortKey">排序项目编号</param>
        /// <param name="requestRecordNumber">要示的记录数</param>
        ComputerListInfo GetDirectCMPOfCMPGrp(string groupId, int numOfStartRecord, int sortKey, int requestRecordNumber);

        #endregion

        #region Computer's method.

        /// <summary>
        /// 根据组取得所属计算机的Snr设定、执行情况
        /// </summary>
        /// <param name="groupId">组ID</param>
        /// <param name="numOfStartRecord">起始的计数，从1开始</param>
        /// <param name="requestRecordNumber">需要的记录数</param>
        /// <param name="scenarioName">需要筛选的场景名称，多个场景用;分隔</param>
        /// <param name="reflectSign">是否只显示强制反应的</param>
        /// <param name="scenarioList">用场景名称排序的List</param>
        /// <param name="allCount">总数</param>
        /// <returns>返回UUID List</returns>
        List<string> GetSNROfCMPGrp(string groupId, int numOfStartRecord, int requestRecordNumber, string scenarioName
           , ReflectSign reflectSign, out List<string> scenarioList, out int allCount);

        /// <summary>
        /// 获取所有计算机
        /// </summary>
        IList<IComputerInfo> GetAllComputers();

        /// <summary>
        /// 取得指定计算机
        /// 
        /// 重新定义 
        /// 目标(计算机)的取得（单台）
        /// </summary>
        IComputerInfo GetComputer(ComputerIdentifier computer, GetPowerStatusKind getPowerSign, bool getAuTimeSign);

       

        /// <summary>
        /// 查询得到场景预约对象的计算机信息
        /// </summary>
        /// <param name="scenarioId">设定了场景预约的场景ID</param>
        IList<IComputerInfo> GetComputerInfoFromScenario(string scenarioId);

        /// <summary>
        /// 新登录计算机（复数）
        /// </summary>
        /// <param name="computerInfos">主机信息配列</param>
        /// <param name="forceGreate">标志</param>
        /// <param name="NetworkSetted">更新网络设定 true:已设定</param>
        /// <param name="mode">更新模式（只追加，追加＋置换，只Replace）</param>
        IList<OperateResult> AddComputer(IList<IComputerInfo> computerInfos, bool forceGreate, bool NetworkSetted, AssignmentMode mode);

        /// <summary>
        /// 更新计算机关键信息
        /// </summary>
        void UpDateComputerKeyinfor(IComputerInfo computerInfo);

        /// <summary>
        /// 新登录计算机（复数）
        /// </summary>
        /// <param name="computerInfos">主机信息配列</param>
        /// <param name="forceGreate">标志</param>
        /// <param name="NetworkSetted">更新网络设定 true:已设定</param>
        /// <param name="mode">更新模式（只追加，追加＋置换，只Replace）</param>
        /// <param name="addType">以什么方式追加</param>
        IList<OperateResult> AddComputer(IList<IComputerInfo> computerInfos, bool forceGreate, bool NetworkSetted, AssignmentMode mode, AddMachineType addType);

        /// <summary>
        /// 登录计算机信息修改
        /// </summary>
        IList<OperateResult> UpdateComputer(IComputerInfo computerInfo);

        /// <summary>
        /// 计算机删除
        /// </summary>
        void DeleteComputer(ComputerIdentifier computer, bool delFlag);

        /// <summary>
        /// Batch form of the single-computer delete above. It adds an OperateMode and returns an
        /// OperateResult list, and keeps the same delFlag bool that MoveComputer also takes. The
        /// single form takes a ComputerIdentifier and this one an IList&lt;ComputerIdentifier&gt;.
        /// The arities differ (two against three), so argument count decides the overload. The mode
        /// has no default value, so C# requires callers to pass it explicitly.
        /// </summary>
        IList<OperateResult> DeleteComputer(IList<ComputerIdentifier> computers, OperateMode mode, bool delFlag);

        /// <summary>
        /// 删除取得时的标记（TGT_SPECINFO的数据删除）
        /// </summary>
        void DeleteTgtSpecInfo(ComputerIdentifier computer);

        /// <summary>
        /// 取得机器的操作环境差异情报
        /// </summary>
        IList<IComputerInfo> GetAllComputerProperty();

        /// <summary>
        /// 机器计算机特性单体的取得
        /// </summary>
        IComputerInfo GetTargetInfo(string uuid, string macAddress, GetPowerStatusKind getPowerStatus, int mode);

        /// <summary>
        ///     
        /// 目标（计算机）的取得(多台处理的重新)
        /// </summary>
        /// <param name="computerSearchInfoList">取得对象检索条件计算机特性集</param>
        /// <param name="mode">模式(0：ServiceInfo取得模式、1：StatusInfo取得模式、2：GrantInfo取得模式)</param>
        IList<IComputerInfo> GetTargetInfo(IList<ComputerSearchInfo> computerSearchInfoList, int mode, GetServiceStatusKind getServiceStatus);

        #endregion

        /// <summary>
        /// 检测新对象的个数
        /// </summary>
        int GetNewCMPCount();

        /// <summary>
        /// 计算机移动
        /// </summary>
        void MoveComputer(string GroupId, IList<ComputerIdentifier> computers, bool delFlag);

        /// <summary>
        /// 计算机移动
        /// </summary>
        void MoveComputer(string GroupId, string destGroupPath, IList<ComputerIdentifier> computers, bool delFlag);

        /// <summary>
        /// 取得kernel信息，即内核的版本类表（针对Linux21）
        /// </summary>
        IList<IKernelInfo> GetKernelInfoList();

        /// <summary>
        /// 设置网络设定
        /// </summary>
        /// <param name="CMPIdentifier">机器ID</param>
        /// <param name="Network">包含设定的对象</param>
        /// <param name="ip">IP</param>
        void SetNetInfoForCMP(ComputerIdentifier CMPIdentifier, NetworkInfo Network, string ip);

        /// <summary>
        /// 取得计算机详细设定
        /// </summary>
        /// <param name="CMPIdentifier">机器ID</param>
        NetworkInfo GetNetInfoOfCMP(ComputerIdentifier CMPIdentifier);

        /// <summary>
        /// PC files viewer
        /// </summary>
        IList<IDiskInfo> GetDiskViewerInfo(ComputerIdentifier identifier, int computerId);

        /// <summary>
        /// PackageExecute to client computer
        /// </summary>
        void PackageExecuteOfCMP(bool selectGroup, List<ComputerIdentifier> computers, string groupId, ReflectSign reflectSign);
 
       /// <summary>
        /// 取得所有的场景
        /// </summary>
        IList<IScenarioInfo> GetAllScenarioInfos();

        /// <summary>
        /// 取得指定场景道具
        /// 
        /// 场景（单）取得
        /// </summary>
        IScenarioInfo GetScenarioInfo(string scenarioName);

        /// <summary>
        /// 取得指定场景道具
        /// 
        /// 场景（单）取得（根据场景名和场景组查询详细信息）
        /// </summary>
        IScenarioInfo GetScenarioInfo(string scenarioName, string scenarioGroupId);


        /// <summary>
        /// Batch lookup by name, returning one IScenarioInfo list, alongside the single-name and
        /// name-plus-scenario-group overloads. string and IList&lt;string&gt; do not convert to
        /// each other, so the literal null as the only argument matches both one-argument overloads
        /// equally and fails to compile as ambiguous. A typed variable picks its overload by static
        /// type, even when it holds null. A string[] argument binds here, because arrays implement
        /// IList&lt;T&gt;.
        /// </summary>
        IList<IScenarioInfo> GetScenarioInfo(IList<string> scenarioNames);

        /// <summary>
        /// 类别File制作业集
        /// 场景新规（IN）
        /// </summary>
        void AddScenario(IScenarioInfo scenario);

        /// <summary>
        /// 更新指定场景道具
        /// 
        ///场景更新（单）
        /// </summary>
        void UpdateScenarioInfo(IScenarioInfo scenario);

        /// <summary>
        /// 删除指定场景
        /// 
        /// 场景删除（单）
        /// </summary>
        void DeleteScenario(string groupName, string scenarioName);

        /// <summary>
        /// 删除场景
        /// </summary>
        /// <param name="groupId">场景组Id，可以为空</param>
        /// <param name="scenarioNames">要删除的场景名称Array</param>
        /// <param name="mode">指定强制运行的模式</param>        
        IList<OperateResult> DeleteScenario(string groupId, string[] scenarioNames, OperateMode mode);

        /// <summary>
        /// 取得arch进行了File制作业的场景
        /// 
        /// 场景（单）取得
        /// </summary>
        IScenarioInfo GetScenarioInfoByArch();

        /// <summary>
        /// 取得缺省场景
        /// 
        /// 
        /// 场景（单）取得
        /// </summary>
        IScenarioInfo GetDefaultScenarioInfo();

        /// <summary>
        /// 取得过场景组。
        /// 
        /// 场景组取得
        /// </summary>
        /// <param name="groupId">场景组ID</param>
        ScenarioGroupListInfo GetDirectGroupOfScenarioGroup(string groupId);

        /// <summary>
        /// 取得缺省场景组。
        /// 
        /// 场景组取得
        /// </summary>
        ScenarioGroupListInfo GetDirectGroupOfScenarioGroup();

       /// <summary>
        /// 新登部前场景组
        /// 
        /// 场景（组）新建
        /// </summary>
        void AddScenarioGroup(string groupName, string parentGroupId);

        /// <summary>
        /// 删除指定场景组
        /// 
        /// 场景组删除
        /// </summary>
        void DeleteScenarioGroup(string groupId);

        /// <summary>
        /// 更新指定场景组信息
        /// 
        /// 场景组更新
        /// </summary>
        void UpdateScenarioGroup(string groupId, string newName);

        /// <summary>
        /// 取得过场景组的直属场景
        /// 
        /// 场景取得（过场景组）
        /// </summary>
        ScenarioListInfo GetDirectScenarioOfScenarioGroup(string groupId, int num, int key, int count);

        /// <summary>
        /// 移动场景
        /// 场景移动
        /// 
        /// </summary>
        /// <param name="destGroupId">目标场景组Id</param>
        /// <param name="sourGroupId">要移动的场景组Id</param>
        /// <param name="scenarioNameList">场景名称集合</param>
        void MoveScenario(string destGroupId, string sourGroupId, IList<string> scenarioNameList);

        /// <summary>
        /// 验证场景
        /// </summary>
        void CheckScenarioStatus(string scenarioName);

        /// <summary>
        /// 取得场景的执行状态
        /// </summary>
        /// <param name="computerIds">计算机的UUID和MAC的集合</param>
        /// <param name="fromPolling">轮询状况的取得模式</param>
        IList<IScenarioExecutionStatusInfo> GetScenarioStatus(IList<ComputerIdentifier> computerIds, int fromPolling);

        /// <summary>
        /// 根据时间取得新计算机一览(mode=1)
        /// </summary>
        IList<IComputerInfo> GetComputerFromNewGroup(int numOfStartRecord, int sortKey, int requestRecordNumber);

        /// <summary>
        /// 删除指定时间计算机数据
        /// </summary>
        void DeleteNewComputerGroup();
        #endregion
    }
}
