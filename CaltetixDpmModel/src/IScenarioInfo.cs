using System;

namespace Caltetix.Dpm.Model
{
    /// <summary>シナリオ情報インタフェイスを定義します。</summary>
    public interface IScenarioInfo
    {
        /// <summary> APインターフェイス情報を取得または設定します。</summary>
        IAPInfo ApInfo { get; set; }
        /// <summary>バックアップ情報を取得または設定します。</summary>        
        IBackupInfo BackupInfo { get; set; }
        /// <summary>実行情報を取得または設定します。</summary>
        IExecutionInfo ExecutionInfo { get; set; }
        /// <summary>修正情報を取得または設定します。</summary>
        IHotfixInfo HotfixInfo { get; set; }
        /// <summary>HW情報インタフェイス情報を取得または設定します。</summary>
        IHWInfo HwInfo { get; set; }
        /// <summary>OS情報インタフェイス情報を取得または設定します。</summary>        
        IOSInfo OsInfo { get; set; }
        /// <summary>シナリオグループ名を取得または設定します。</summary>        
        string ScenarioGroupName { get; set; }
        /// <summary>シナリオグループIDを取得または設定します。</summary>
        string ScenarioGroupId { get; set; }
        /// <summary>グループ名称パスを取得または設定します。</summary>
        string GroupPath{get;set;}
       /// <summary>シナリオ名を取得または設定します。</summary>        
        string ScenarioName { get; set; }
        /// <summary>シナリオTagを取得または設定します。</summary>   
        Int32 ScenarioTagInfo { get; set; }
        /// <summary>更新日時を取得または設定します。</summary>
        string UpdateTime { get; set; }
    }
}
