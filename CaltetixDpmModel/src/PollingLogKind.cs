namespace Caltetix.Dpm.Model
{
    /// <summary>
    /// ポーリングログ記録対象
    /// </summary>
    public enum PollingLogKind
    {      
        /// <summary>
        /// 原因不明
        /// </summary>
        Unknown = 0,
        /// <summary>
        /// マネージャ名
        /// </summary>
        TARGET_MANAGER = 0x00000001,          // マネージャ名 操作対象 ビット値
        /// <summary>
        /// マネージャーパスワード
        /// </summary>
        TARGET_MANAGERPASSWORD = 0x00000002,  // マネージャーパスワード 操作対象 ビット値
        /// <summary>
        /// TARGET_TARGETの台数
        /// </summary>
        TARGET_TARGETMACHINE = 0x00000004,    // TARGET_TARGETの台数 操作対象 ビット値 
        /// <summary>
        /// ターゲットシナリオ
        /// </summary>
        TARGET_SCENARIO = 0x00000008,         // ターゲットシナリオ 操作対象 ビット値
        /// <summary>
        /// ターゲットUUID
        /// </summary>
        TARGET_UUID = 0x00000010,             // ターゲットUUID 操作対象 ビット値
        /// <summary>
        /// ターゲットマック
        /// </summary>
        TARGET_MAC = 0x00000020,              // ターゲットマック 操作対象 ビット値
        /// <summary>
        /// 繋ぎ情報なし
        /// </summary>
        TARGET_DUMMY = 0x00000080,            // 繋ぎ情報なし(予備) 操作対象 ビット値
        /// <summary>
        /// 操作-新規追加
        /// </summary>
        MODE_ADD = 0x00010000,                // 操作-新規追加 モード ビット値
        /// <summary>
        /// 上書き
        /// </summary>
        MODE_MODIFIED = 0x00020000,           // 上書き モード ビット値
        /// <summary>
        /// 操作削除
        /// </summary>
        MODE_DEL = 0x00040000,                // 操作削除 モード ビット値
        /// <summary>
        /// 繋ぎ情報なし
        /// </summary>
        MODE_DUMMY = 0x00800000              // モード情報なし(予備) モード ビット値
    }
}
