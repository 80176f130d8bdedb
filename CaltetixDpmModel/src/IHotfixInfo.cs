using System.Collections.Generic;


namespace Caltetix.Dpm.Model
{
    /// <summary>パッチインタフェイス情報を定義します。</summary>
    public interface IHotfixInfo
    {
        /// <summary>
        /// パッチファイル名をGetします。
        /// </summary>
        IList<string> Hotfix{get; set;}
        /// <summary>
        /// アップデートファイルの情報をGetします。
        /// </summary>
        IList<string> HotfixSelect{get; set;}
        /// <summary>
        /// デフォルトセツメイをGetします。
        /// </summary>
        IList<string> HotfixDefaultPara{get; set;}
        /// <summary>
        /// 設定インストールパラメータをGetします。
        /// </summary>
        IList<string> HotfixSelectPara{get; set;}
        /// <summary>
        /// アップデートシナリオは今すぐ実行するかどうかをGetします。
        /// </summary>
        bool UpdateAtOnce{get; set;}
        /// <summary>
        /// モードをGetします。
        /// </summary>
        int Mode{get; set;}
        /// <summary>
        /// パッチーオプションをGetします。
        /// </summary>
        HotfixOption Hotfixoption{get;set;}
    }
}
