namespace Caltetix.Dpm.Model
{
    /// <summary>
   /// コンピュータのシナリオ&アップデートエージェント状態を定義します。
   /// </summary>
    public enum SnrAuStatus
    {
        /// <summary>シナリオエージェントが取得しない</summary>
        NoStatus = 0,
        /// <summary>シナリオエージェントが実行中</summary>
        SnrExecution = 1,
        /// <summary>シナリオエージェントがエラー</summary>
        SnrError = 2,
        /// <summary>シナリオエージェントが終了</summary>
        SnrStop = 3,
        /// <summary>WOLエラー</summary>
        WOLError = 4,
        /// <summary>パッケージセットアップ中</summary>
        PkgSetup = 5,
        /// <summary>ファイル転送中</summary>
        FileTransfer = 6,
        /// <summary>ユーザコマンド待ち</summary>
        UserCmdWait = 7,
        /// <summary>次回起動待ち</summary>
        NextBootWait = 8,
        /// <summary>アップデートエージェント実行中</summary>
        AuExecution = 9,
        /// <summary>アップデートエージェント実行エラー</summary>
        AuExeErr = 10,
        /// <summary>アップデートエージェント設定変更中</summary>
        AuSet = 11,
        /// <summary>アップデートエージェント設定変更エラー</summary>
        AuSetErr = 12,
        /// <summary>取得に失敗</summary>
        Unknown = 0,
        /// <summary>No status</summary>
        None = NoStatus,
        /// <summary>Wake-on-LAN error</summary>
        ExecutingEvent = WOLError,
        /// <summary>Scenario running</summary>
        Executing = SnrExecution,
        /// <summary>Scenario running</summary>
        SCENARIORUNNING = SnrExecution,
        /// <summary>Scenario stopped</summary>
        ErrorEvent = SnrStop,
        /// <summary>Scenario error</summary>
        SCENARIOERROR = SnrError,
        /// <summary>Scenario error</summary>
        ScenarioError = SnrError,
        /// <summary>Scenario stopped</summary>
        Interrupt = SnrStop,
        /// <summary>Scenario stopped</summary>
        Interrupted = SnrStop,
        /// <summary>Package setup</summary>
        AU_PackageApping = PkgSetup,
        /// <summary>Package setup</summary>
        Applying = PkgSetup,
        /// <summary>File transfer</summary>
        AU_FileTransferring = FileTransfer,
        /// <summary>File transfer</summary>
        Download = FileTransfer,
        /// <summary>Waiting for the user</summary>
        AU_UserConfirming = UserCmdWait,
        /// <summary>Waiting for reboot</summary>
        AU_RebootWating = NextBootWait,
        /// <summary>Waiting for reboot</summary>
        NOTIFYRESTARTAU = NextBootWait,
        /// <summary>Automatic update running</summary>
        AU_Updating = AuExecution,
        /// <summary>Automatic update running</summary>
        AUTOUPDATERUNING = AuExecution,
        /// <summary>Automatic update error</summary>
        AU_AutoUpdateRunError = AuExeErr,
        /// <summary>Automatic update error</summary>
        ApplyFailed = AuExeErr,
        /// <summary>Automatic update set</summary>
        AU_AutoUpdateTimeSetting = AuSet,
        /// <summary>Automatic update setting error</summary>
        AU_AutoUpdateSettingError = AuSetErr,
        /// <summary>Scenario error</summary>
        CheckEvent = SnrError,
        /// <summary>Scenario running</summary>
        SomethingEvent = SnrExecution,
        /// <summary>Scenario waiting</summary>
        SCENARIOWAITING = 15,
        /// <summary>Waiting for retry</summary>
        RETRY_WAITING = 16,
        /// <summary>Reboot to start a scenario</summary>
        REBOOTFORSTARTSCENARIO = 17,
        /// <summary>Critical error</summary>
        CriticalError = 18,
        /// <summary>System error (CriticalError)</summary>
        SysError = CriticalError,
        /// <summary>Backup error</summary>
        BackupError = 19,
        /// <summary>Backup estimated</summary>
        EstimatedBackup = 20,
        /// <summary>Transfer error</summary>
        TransferError = 21,
        /// <summary>Download completed</summary>
        DownloadCompleted = 22,
        /// <summary>Download failed</summary>
        DownloadFailed = 23,
        /// <summary>Download failed</summary>
        DownloadError = DownloadFailed,
        /// <summary>Apply completed</summary>
        ApplyCompleted = 24,
        /// <summary>Status kind error (no status of the kinds above); not NoStatus, which an idle computer has</summary>
        STATUSKINDERROR = 25
    }
}
