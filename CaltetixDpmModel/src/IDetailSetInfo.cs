using System;

namespace Caltetix.Dpm.Model
{
    /// <summary>詳細設定情報インターフェイスを定義します。</summary>
    public interface IDetailSetInfo
    {
        /// <summary>サーバ基本情報を取得・設定します。</summary>  
        IDpmServerInfo ServerInfo { get; set; }
        /// <summary>シナリオ制限時間を取得・設定します。</summary>  
        ScenarioTimeout ScenarioTimeout { get; set; }
        /// <summary>復帰情報を取得・設定します。</summary>  
        WakeOnLanInfo WakeOnLanInfo { get; set; }
        /// <summary>DHCPServerless情報を取得・設定します。</summary>  
        Boolean DHCPServerless { get; set; }
        /// <summary>DHCPサーバ存在位置情報を取得・設定します。</summary>  
        DHCPPlaceKind Place { get; set; }
        /// <summary>OSデフォルト情報を取得・設定します。</summary>  
        AutoOSDeployment AutoOsDeployment { get; set; }
    }
}
