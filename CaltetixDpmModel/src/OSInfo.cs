/*
 * Holds the OS deployment choices for a scenario. For parameter files, OEM drivers, OS images and
 * system updates, it keeps a list of candidates and, separately, the selected name. It also keeps
 * a flag for whether a parameter file is set. The class only stores values: nothing links a
 * selected name to its list, so callers must keep the two consistent.
 */
using System;
using System.Collections.Generic;

namespace Caltetix.Dpm.Model
{
    /// <summary>
    /// OS構成情報。
    /// </summary>
    public class OSInfo : IOSInfo
    {
        /// <summary>
        /// コンストラクタ。
        /// </summary>
        /// <returns>OS構成情報クラスのインスタンス。</returns>
        /// <remarks>
        /// 各プロパティを初期化する。
        /// </remarks>
        public OSInfo()
        {
            // The lists start empty, not null, so callers can add to them or enumerate them at
            // once. The setters below accept any list, including null, and store the given
            // reference, so later changes the caller makes to that list show through here.
            fileName = new List<string>();
            oemDriver = new List<string>();
            systemUpdate  = new List<string>();
            osKind = new List<OsKind>();
            // Every selection starts as an empty string rather than null, so string methods can be
            // called on it directly.
            fileNameSelect = "";
            oemDriverSelect = "";
            osSelect = "";
            systemUpdateSelect = "";
            // Starts false; the flag is only stored here and no member of this class reads it.
            setParameterFile = false;
            
        }

        // メンバ変数
        private string fileNameSelect;
        private IList<string> fileName;
        private string oemDriverSelect;
        private IList<string> oemDriver;
        private string osSelect;
        /// <summary>
        /// Unlike the other lists, this one holds OsKind values while OSSelect is a plain string,
        /// so matching the selection to an entry is up to the caller.
        /// </summary>
        private IList<OsKind> osKind;
        private string systemUpdateSelect;
        private IList<string> systemUpdate;
        private Boolean setParameterFile;

        /// <summary>
        /// 選択中パラメータファイル名。
        /// </summary>
        /// <value>
        /// 選択中パラメータファイル名。
        /// </value>
        public string FileNameSelect
        {
            get { return fileNameSelect; }
            set { fileNameSelect = value; }
        }

        /// <summary>
        /// パラメータファイル名リスト。
        /// </summary>
        /// <value>
        /// パラメータファイル名リスト。
        /// </value>
        public IList<string> FileName
        {
            get { return fileName; }
            set { fileName = value; }
        }

        /// <summary>
        /// 選択中OEMドライバファイル名。
        /// </summary>
        /// <value>
        /// 選択中OEMドライバファイル名。
        /// </value>
        public string OEMDriverSelect
        {
            get { return oemDriverSelect; }
            set { oemDriverSelect = value; }
        }

        /// <summary>
        /// OEMドライバファイルのファイル名リスト。
        /// </summary>
        /// <value>
        /// OEMドライバファイルのファイル名リスト。
        /// </value>
        public IList<string> OEMDriver
        {
            get { return oemDriver; }
            set { oemDriver = value; }
        }

        /// <summary>
        /// 選択中OSイメージファイル名。
        /// </summary>
        /// <value>
        /// 選択中OSイメージファイル名。
        /// </value>
        public string OSSelect
        {
            get { return osSelect; }
            set { osSelect = value; }
        }

        /// <summary>
        /// OSイメージファイル名リスト。
        /// </summary>
        /// <value>
        /// OSイメージファイル名リスト。
        /// </value>
        public IList<OsKind> OSKind
        {
            get { return osKind; }
            set { osKind = value; }
        }

        /// <summary>
        /// 選択中システム更新プログラムファイル名。
        /// </summary>
        /// <value>
        /// 選択中システム更新プログラムファイル名。
        /// </value>
        public string SystemUpdateSelect
        {
            get { return systemUpdateSelect; }
            set { systemUpdateSelect = value; }
        }

        /// <summary>
        /// システム更新プログラムファイル名リスト。
        /// </summary>
        /// <value>
        /// システム更新プログラムファイル名リスト。
        /// </value>
        public IList<string> SystemUpdate
        {
            get { return systemUpdate; }
            set { systemUpdate = value; }
        }

        /// <summary>
        /// パラメータファイルセット状態プロパティ
        /// <remarks>
        /// プログラムファイルセットおよびパラメータ登録の場合、NICを選択できなくする
        /// </remarks>
        /// </summary>
        public Boolean SetParameterFile { 
            get { 
                return this.setParameterFile; 
            } 
            set { 
                this.setParameterFile = value; 
            } 
        }
    }

}
