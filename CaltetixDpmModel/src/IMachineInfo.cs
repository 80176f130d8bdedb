using System;


namespace Caltetix.Dpm.Model
{
    /// <summary>
    /// コンピュータ情報インタフェイスを定義します。
    /// </summary>
    public interface IMachineInfo
    {
        /// <summary>
        /// Is equal scenario type ?.
        /// </summary>
        /// <param name="compareSnrType">The scenario type.</param>
        /// <returns>True, if is equal scenario type.</returns>
        Boolean IsEqualScenarioType(ScenarioType compareSnrType);
      
        /// <summary>AGENTアーキテクチャを取得または設定します。</summary>      
        AgentArch AgentType { get; set; }
        /// <summary>最新のアプリケーション情報文字列を取得または設定します。</summary>
        string[] AppInfo { get; set; }
        /// <summary>コンピュータのアーキテクチャを取得または設定します。</summary>
        TargetArch Architecture { get; set; }
        /// <summary>コンピュータのUpdateAgent実行状態を取得または設定します。</summary>
        TargetAuStatus AUStatus { get; set; }
        /// <summary>コンピュータのシリアルIDを取得または設定します。</summary>
        int ComputerId { get; set; }
        /// <summary>コンピュータ名を取得または設定します。</summary>
        string ComputerName { get; set; }
        /// <summary>ホスト名を取得または設定します。</summary>
        string HostName { get; set; }
        /// <summary>グループ名を取得または設定します。</summary>
        string GroupName { get; set; }
        /// <summary>グループIDを取得または設定します。</summary>
        string GroupId { get; set; }
        /// <summary>グループ名称パスを取得または設定します。</summary>
        string FullGroupPath { get; set; }
        /// <summary>最新のパッチ情報文字列を取得または設定します。</summary>
        string[] HotfixInfo { get; set; }
        /// <summary>コンピュータステイタスを取得または設定します。</summary>
        ComputerStatus iStatus { get; set; }
        /// <summary>MACアドレス情報を取得または設定します。</summary>
        MacAddressInfo[] MACAddress { get; set; }
        /// <summary>未使用</summary>
        MacAddressInfo[] NEWMACAddress { get; set; }
        /// <summary> IPアドレスを取得または設定します。</summary>
        string[] IP { get; set; }
        /// <summary> IPv6アドレスを取得または設定します。 </summary>
        string[] IPv6 { get; set; }
        /// <summary>OS情報文字列を取得または設定します。</summary>       
        TargetOSInfo OSInfo { get; set; }
        /// <summary>電源状態を取得または設定します。</summary>
        PowerStatus PowerStatus { get; set; }
        /// <summary>Agentの状態情報を取得または設定します。</summary>       
        bool AgentStatus { get; set; }
        /// <summary>コンピュータのサービス実行状態を取得または設定します。</summary>       
        ServiceStatus ServiceStatus { get; set; }
        /// <summary>コンピュータのシナリオ&amp;Update Agent実行状態を取得または設定します。</summary>
        SnrAuStatus SnrAuStatus { get; set; }
        /// <summary>進捗表記 単位は分です。値が”-1”のときは、表示しません。</summary>
        int ProgressStatus { get; set; }
        /// <summary>シナリオ名を取得または設定します。</summary>
        string Scenario { get; set; }
        /// <summary>リソースIDを取得または設定します。</summary>
        string ResourceID { get; set; }
        /// <summary>シナリオステイタスを取得または設定します。</summary>
        string ScenarioStatus { get; set; }
        /// <summary>シナリオステイタスIDを取得または設定します。</summary>
        int ScenarioStatusID { get; set; }
        /// <summary>ステイタスを取得または設定します。</summary>
        string Status { get; set; }
        /// <summary>ユニークなIDを取得または設定します。</summary>
        string UUID{get;set;}
        /// <summary>ユニークなIDを取得または設定します。</summary>
        string NEWUUID { get; set; }
        /// <summary>UpdateKeyを取得または設定します。</summary>
        string UpdateKey { get; set; }
        /// <summary>プライマリMACアドレスを取得・設定します。</summary>
        MacAddressInfo PrimaryMACAddress{get;}
        /// <summary>通信IPアドレスを取得します。</summary>
        string CommunicationIP{get;}
        /// <summary>カーネル情報を取得・設定します。</summary>
        KernelInfo KernelInfo{ get; set; }
        /// <summary>LAN情報を取得・設定します。</summary>
        NetworkInfo Network{ get; set; }
        /// <summary>通知時間変更情報を取得・設定します。</summary>
        AutoUpdateTimeSetting AUTimeSettingInfo{ get; set; }
        /// <summary>シナリオの種別を取得・設定します。</summary>
        ScenarioType ScenarioType{ get; set; }
        /// <summary>エラーコードを取得または設定します。</summary>
        Int32 ErrorCode { get; set; }
        /// <summary>エラーメッセージを取得または設定します。</summary>
        String ErrorMessage { get; set; }
        /// <summary>操作エラーコードを取得または設定します。</summary>
        Int32 OPErrorCode { get; set; }
        /// <summary>操作エラーメッセージを取得または設定します。</summary>
        String OPErrorMessage { get; set; }
        /// <summary>電源時間を取得または設定します。</summary>
        String UpdateTime { get; set; }

        /// <summary>仮想環境タイプ(v9.4+)を取得または設定します。</summary>
        Int32 VMtype { get; set; }
        /// <summary>仮想環境バージョン(v9.4+)を取得または設定します。</summary>
        String VMversion { get; set; }

        /// <summary>コンピュータ名取得区分を取得または設定します。</summary>
        Boolean BComputerName { get; set; }

        /// <summary>型 を取得または設定します。</summary>
        String ModelNumber { get; set; }
        /// <summary>エンドのナンバーを取得または設定します。</summary>
        String SerialNumber { get; set; }
    }
}
