using Caltetix.Dpm.Model;

namespace Caltetix.Dpm
{
    /// <summary>
    /// 服务器设置
    /// </summary>
    public interface IDpmSettingOperation
    {
        /// <summary>
        /// 取得或设置监测参数 -- Guard
        /// </summary>
        GuardParameter GuardParameter { get; set; }
        /// <summary>
        /// 取得或设置下载参数 -- Download
        /// </summary>
        DownloadSettingInfo DownloadOption { get; set; }
        /// <summary>
        /// 取得或设置DPM服务器详细设置信息
        /// </summary>
        IDetailSetInfo DetailSet { get; set; }
        /// <summary>
        /// DHCP服务器设置
        /// </summary>
        void SetPlaceDhcp(DHCPPlaceKind place);
    }
}
