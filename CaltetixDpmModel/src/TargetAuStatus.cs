namespace Caltetix.Dpm.Model
{
    /// <summary>
    /// コンピュータのアップデートエージェント実行状態を定義します。
    /// </summary>
    public enum TargetAuStatus
    {
        /// <summary>アップデートエージェント未起動</summary>
        NoStatus = 0,
        /// <summary>アップデートエージェント実行中</summary>
        Execution = 1,
        /// <summary>ファイル転送中</summary>
        FileTransfer = 2,
        /// <summary>ユーザコマンド待ち</summary>
        UserCmdWait = 3,
        /// <summary>次回起動待ち</summary>
        NextBootWait = 4,
        /// <summary>パッケージセットアップ中</summary>
        Setup = 5,
        /// <summary>アップデートエージェント実行エラー</summary>
        ExeErr=6,
        /// <summary>アップデートエージェント設定変更中</summary>
        Set = 7,
        /// <summary>アップデートエージェント設定変更エラー</summary>
        SetErr= 8
    }
}
