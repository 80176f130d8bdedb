/*
 * Reads the server's packages and disk images and starts image creation. The listing calls filter
 * in four ways: by OS and language strings, by package id with paging, by computer, or by a
 * history search on package type, name, MAC address and a date range passed as strings.
 * GetImageList hands back two things from one call: the IImageInfo list as its result and the
 * plain image names through the out list. CreatImageData takes its creation data as object, so
 * nothing at compile time ties the data's type to the CreateType value.
 */
using System.Collections.Generic;
using Caltetix.Dpm.Model;

namespace Caltetix.Dpm
{
    /// <summary>
    /// 包操作
    /// </summary>
    public interface IPackageOperation
    {
        /// <summary>
        /// 取得DPM服务器登记的程序包一览
        /// </summary>
        PackageInfo[] GetPackageList(string supportOS, string supportLanguage);
        /// <summary>
        /// 取得程序包反映状态
        /// </summary>
        /// <param name="packageId">对象程序包ID</param>
        /// <param name="type">类型（0:正确終了、1:異常終了、2:取得済み）</param>
        /// <param name="items">记录数</param>
        /// <param name="begin">开始编号</param>
        /// <param name="sortKey">排序キー</param>
        /// <returns>程序包一覧</returns>
        PackageClientList GetPackageInstallStatus(string packageId, int type, int items, int begin, int sortKey);

        /// <summary>
        /// DPM服务器管理的程序包的ID
        /// </summary>
        /// <param name="computer">计算机Identifier</param>
        ClientPackageInfo[] GetClientPackageList(ComputerIdentifier computer);
        /// <summary>
        /// 程序包操作履历一覧
        /// </summary>
        /// 操作履历种别
        /// <param name="actionType">0:适用结果 1:取消结果</param>
        /// 排序项目
        /// <param name="sortKey">
        /// 0:程序包名 1:执行时间 2:程序包操作 3:MAC地址 
        /// 4:存储程序包种别 5:程序包种别 6:DPMクライアント名 7:处理对象 8:结果
        /// </param>
        /// 要取得的件数
        /// <param name="iRequestItems">取得件数</param>
        /// 显示开始编码
        /// <param name="iBeginNum">显示开始编码</param>
        /// 存储程序包种别
        /// <param name="search_PackageType">
        /// 筛选条件
        /// 存储程序包种别
        /// 0:废弃 1:登记（仅下载脚本）2:（仅蓄积程序包）3:登记（蓄积程序包以及下载脚本）
        /// </param>
        /// 程序包名
        /// <param name="search_PackageName">程序包名</param>
        /// 机器MAC地址
        /// <param name="search_MacAddress">机器MAC地址</param>
        /// 创建日（起始）
        /// <param name="search_StartDate">创建日（起始）</param>
        /// 创建日（完成）
        /// <param name="search_EndDate">创建日（完成）</param>
        /// 程序包操作履历一览
        PackageExeResultListInfo GetPackageExecuteResultList(int actionType, int sortKey, int iRequestItems, int iBeginNum, int search_PackageType, string search_PackageName, string search_MacAddress, string search_StartDate, string search_EndDate);

        /// <summary>
        /// Returns the detail for one execution history entry. actionType uses the same codes as
        /// GetPackageExecuteResultList above (0 apply result, 1 cancel result), and indexNo is an
        /// int key, with no paging or sort arguments.
        /// </summary>
        PackageExecuteResult GetPackageExecuteResultDetail(int actionType, int indexNo);

        /// <summary>
        /// 取得镜像名一览（获得磁盘创造、磁盘恢复、图片创造的镜像名的一览）
        /// </summary>
        /// <param name="imageType">Image种类</param>
        /// <param name="osID">os的Id(空为无限定)</param>
        /// <param name="packType">程序包的种类(空为无限定)</param>
        /// <param name="start">期间的起始值(空为无限定)</param>
        /// <param name="end">期间的终了值(空为无限定)</param>
        /// <param name="computerName">源计算机名 :只用于获得可用PC镜像</param>
        /// <param name="imageNameList">镜像名一览</param>
        /// <returns>取得的镜像信息</returns>
        IList<IImageInfo> GetImageList(ImageKind imageType, string osID, PackageKind packType
            , string start, string end, string computerName, out List<string> imageNameList);
        /// <summary>
        /// 取得指定程序包道具
        /// </summary>
        /// <param name="imageName">程序包名</param>
        /// <param name="imageType">Image種別</param>
        /// <param name="forDiskInfo">磁盘信息</param>
        IImageInfo GetImageDetail(string imageName, ImageKind imageType, bool forDiskInfo);
        /// <summary>
        /// 程序包创建执行
        /// </summary>
        /// <param name="CreateType">创建处理区分</param>
        /// <param name="Data">创建信息</param>
        void CreatImageData(CreateType CreateType, object Data);
    }
}
