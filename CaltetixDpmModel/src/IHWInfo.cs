using System.Collections.Generic;

namespace Caltetix.Dpm.Model
{
    /// <summary>HW情報インタフェイスを定義します。</summary>
    public interface IHWInfo
    {
        /// <summary>イメージファイル名をGetします。</summary>
        IList<string> ImageFileName{get; set;}
        /// <summary>イメージファイルをGetします。</summary>
        IList<string> ImageFileSelect{get; set;}
    }
}
