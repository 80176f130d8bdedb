/*
 * Top-level client contract that groups every server call. Each operation area (auth, licence,
 * resources, execution, packages, remote, polling, auto update, server settings, power) is a
 * read-only property returning its own interface, and a few server-wide calls sit directly here.
 * Initialize and UnInitialize form a pair. GetUpdatePrivilege and ReleaseUpdatePrivilege form
 * another: a true result from the first means edit rights were obtained and are given back through
 * the release call, while false means an administrator is already editing.
 */
using System;
using Caltetix.Dpm.Model;

namespace Caltetix.Dpm
{
    public interface IDpmAPI
    {
        /// <summary>
        /// Getter only, so callers can read which server is active but cannot switch it through
        /// this property.
        /// </summary>
        IDpmManagerInfo ActiveDpmServer { get;   }
        /// <summary>
        /// The only settable property on this interface; every operation area and ActiveDpmServer
        /// are getter-only.
        /// </summary>
        EnvironmentInfo Environment { get; set; }
        /// <summary>
        /// A read-only int, so comparisons against it are numeric rather than string-based.
        /// </summary>
        int Version { get; }

        // 操作对象的Interface, 和数据模型无关
        // 阶段3开始转换成Model类。

        /// <summary>
        /// 授权操作
        /// </summary>
        IAuthOperation Auth { get;}

        /// <summary>
        /// 执行许可证操作
        /// </summary>
        ILicenseOperation License { get;}

        /// <summary>
        /// 资源操作
        /// </summary>
        IResourceOperation Resource { get;}

        /// <summary>
        /// 执行（场景）操作
        /// </summary>
        IDeployOperation Execute { get;}

        /// <summary>
        /// 程序包操作
        /// </summary>
        IPackageOperation Package { get;}

        /// <summary>
        /// 远程操作
        /// </summary>
        IRMOperation Remote { get;}

        /// <summary>
        /// 轮询操作
        /// </summary>
        IPollingOperation Polling { get;}

        /// <summary>
        /// 自动更新操作
        /// </summary>
        IAutoUpdate AutoUpdate{ get;}

        /// <summary>
        /// DPM服务器设置操作
        /// </summary>
        IDpmSettingOperation DpmSetting { get;}

        /// <summary>
        /// 电源管理操作
        /// </summary>
        IPowerOperation Power { get;}

        /// <summary>
        /// 检查是否处于试用状态，返回值：1 - 试用中， 2 - 试用期已满， 3 - 已经注册， 0 - 其他
        /// </summary>
        /// <returns>如上。</returns>
        int CheckTrial();

        /// <summary>
        /// 尝试获得编辑（更新）权限
        /// </summary>
        /// <returns>值为true时，表示获得了编辑权限，否则表示管理员正在处于编辑状态。</returns>
        bool GetUpdatePrivilege();                          

        /// <summary>
        /// 释放当前已获得的编辑权限
        /// </summary>
        void ReleaseUpdatePrivilege();                      

        /// <summary>
        /// 检查管理员密码
        /// </summary>        
        /// <param name="password">密码</param>
        void CheckAdminPassword(string password);           

        /// <summary>
        /// 修改缺省管理员密码
        /// </summary>       
        /// <param name="oldPassword">旧密码</param>
        /// <param name="newPassword">新密码</param>
        void ChangeAdmPassword(string oldPassword, string newPassword); 

        /// <summary>
        /// 取得OS一览
        /// </summary>        
        /// <returns>OS一览</returns>
        OsType[] GetOS();                                   

        /// <summary>
        /// 取得语言一览
        /// </summary>        
        /// <returns>语言一览</returns>
        LanguageType[] GetLanguage();                       

        /// <summary>
        /// 通讯中发生错误的服务器单位
        /// </summary>
        SocketErrorOccursInfo GetOccuredSocketError();

        /// <summary>
        /// 获取DPM服务器的全部信息
        /// </summary>
        DpmServerAllInfo GetAllInfo();

        /// <summary>
        /// 初始化
        /// </summary>
        void Initialize();

        /// <summary>
        /// 反初始化
        /// </summary>
        void UnInitialize();
    }
}
