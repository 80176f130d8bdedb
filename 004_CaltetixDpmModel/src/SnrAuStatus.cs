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
        Unknown = 0
    }
}
