using Caltetix.Dpm.Resources;

namespace Caltetix.Dpm.Model
{
    /// <summary>
    /// 権限を定義します。
    /// </summary>
    public enum Authoritykind
    {
        /// <summary>
        /// 取得失敗
        /// </summary>
        Unknown = 0,
        /// <summary>
        /// 参照
        /// </summary>
        ReadOnly = 1,
        /// <summary>
        /// 実行
        /// </summary>
        PowerUser = 3,
        /// <summary>
        /// 設定
        /// </summary>
        Administrator = 7
    }
}
