using System;
using System.Collections.Generic;


namespace Caltetix.Dpm.Model
{
    /// <summary>APインタフェイス情報を定義します。</summary>
    public interface IAPInfo
    {
        /// <summary>
        ///アプリケーションパッチ名をGetします。
        /// </summary>
        IList<string> ApplicationName{get; set;}
        /// <summary>
        /// アップデート情報をGetします。
        /// </summary>
        IList<string> ApplicationSelect{get; set;}
        /// <summary>
        /// インストールオプションパラメータをGetします。
        /// </summary>
        IList<string> ApplicationSelectPara{get; set;}
        /// <summary>
        /// アップデートシナリオは今すぐ実行するかどうかをGetします。
        /// </summary>
        bool UpdateAtOnce{get; set;}
        /// <summary>
        /// モードをGetします。
        /// </summary>
        int Mode{get; set;}
        /// <summary>
        /// パッチオプションをGetします。
        /// </summary>
        HotfixOption ApplicationOption{get;set;}
        /// <summary>
        /// パッチオプションのデフォルト値をGetします。
        /// </summary>
        IList<string> ApplicationDeFaultPara{get;set;}
        /// <summary>
        /// パッチオプションの種別
        /// </summary>
        IList<Int32> ApplicationType{get;set;}
        /// <summary>
        /// パッチ選択時のオプション種別
        /// </summary>
        IList<Int32> ApplicationTypeSelect { get; set; }
    }
}
