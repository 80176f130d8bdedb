using System;

namespace Caltetix.Dpm.Model
{
    /// <summary>実行情報インタフェイスを定義します。</summary>
    public interface IExecutionInfo
    {
        /// <summary>詳細オプションを取得または設定します。</summary>
        ExecutionDetailOption DetailOption { get; set; }
        /// <summary>再起動するかどうかを取得または設定します。</summary>
        Boolean Reboot { get; set; }
        /// <summary>再試行回数を取得または設定します。</summary>
        Int32 RetryCount { get; set; }
        /// <summary>電源を切るかどうかを取得または設定します。</summary>        
        Boolean Shutdown { get; set; }
    }
}
