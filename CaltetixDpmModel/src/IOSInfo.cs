using System.Collections.Generic;

namespace Caltetix.Dpm.Model
{
    /// <summary>OS情報インタフェイスを定義します。</summary>
    public interface IOSInfo
    {
        /// <summary>ファイル情報をGetします。</summary>
        IList<string> FileName{get; set;}
        /// <summary>ファイル情報をGetします。</summary>
        string FileNameSelect{get; set;}
        /// <summary>OSタイプ情報をGetします。</summary>
        IList<OsKind> OSKind{get; set;}
        /// <summary>OSタイプをGetします。</summary>
        string OSSelect{get; set;}
        /// <summary>OEMドライバ情報をGetします。</summary>
        IList<string> OEMDriver{get; set;}
        /// <summary>OEMドライバを選ぶかどうかGetします。</summary>
        string OEMDriverSelect{get; set;}
        /// <summary>
        /// パラメータファイルを指定するかどうかを
        /// </summary>
        bool SetParameterFile { get; set; }
        /// <summary>SystemUpdate情報をGetします。</summary>
        IList<string> SystemUpdate{get; set;}
        /// <summary>SystemUpdate情報を選ぶかどうかGetします。</summary>
        string SystemUpdateSelect{get; set;}
    }
}
