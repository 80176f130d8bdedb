using System;
using System.Collections.Generic;

namespace Caltetix.Dpm.Model
{
    /// <summary>
    /// カーネルインターフェイスを定義します。
    /// </summary>
    public interface IKernelInfo
    {
        /// <summary>
        /// アーキテクチャを取得します。
        /// </summary>
        String Architecture { get; }
        /// <summary>
        /// カーネルIDを取得します。
        /// </summary>
        String KernelID { get; }
        /// <summary>
        /// 表示名一覧を取得します。
        /// </summary>
        List<String> DispNames { get; }
        /// <summary>
        /// リソースIDを取得します。
        /// </summary>
        String ResourceID {get;}
        /// <summary>
        /// カーネル名を取得または設定します。
        /// </summary>
        String SetDispName { get;set; }
    }
}
