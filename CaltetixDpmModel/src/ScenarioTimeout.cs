/*
 * Holds a timeout value for each step of a scenario run: hardware information, partition creation
 * and format, download, pre-install, text-mode and graphical setup, file system conversion, system
 * update, SP hotfix, application install and Linux install. It also holds an ErrorStop flag for
 * ending the run when an error occurs partway through. All members are plain int and bool fields
 * behind get/set pairs, so a new struct starts with 0 in every timeout and false in ErrorStop.
 */
using System;

namespace Caltetix.Dpm.Model
{
    /// <summary>
    /// シナリオモードタイムアウト値
    /// </summary>
    [Serializable]
    public struct ScenarioTimeout
    {
        /// <summary>
        /// The int fields carry no unit or range in this type. Nothing here converts or validates
        /// them, so whatever unit the caller uses passes through unchanged, and a zero timeout
        /// stays zero.
        /// </summary>
        private int hw;
        private int makePartition;
        private int partitionFormat;
        private int download;
        private int preparationInstall;
        private int setupTextMode;
        private int convertFileSystem;
        private int grafical;
        private int updateSystem;
        private int spHotfix;
        private int installApplication;
        private int installLinux;
        /// <summary>
        /// errorStop is the only flag among the timeouts. As a struct field it defaults to false,
        /// so a fresh ScenarioTimeout reports ErrorStop as false until the caller sets it.
        /// </summary>
        private bool errorStop;
        /// <summary>
        /// HW情報取得
        /// </summary>
        public int HW
        {
            get { return this.hw; }
            set { this.hw = value; }
        }

        /// <summary>
        /// パーティション作成
        /// </summary>
        public int MakePartition
        {
            get { return this.makePartition; }
            set { this.makePartition = value; }
        }

        /// <summary>
        /// パーティションフォーマット
        /// </summary>
        public int PartitionFormat
        {
            get { return this.partitionFormat; }
            set { this.partitionFormat = value; }
        }

        /// <summary>
        /// ダウンロード（マスタ展開）
        /// </summary>
        public int Download
        {
            get { return this.download; }
            set { this.download = value; }
        }

        /// <summary>
        /// OSインストール事前処理
        /// </summary>
        public int PreparationInstall 
        {
            get { return this.preparationInstall; }
            set { this.preparationInstall = value; }
        }

        /// <summary>
        /// OSセットアップ（テキストモード）
        /// </summary>
        public int SetupTextMode
        {
            get { return this.setupTextMode; }
            set { this.setupTextMode = value; }
        }

        /// <summary>
        /// ファイルシステムの変更
        /// </summary>
        public int ConvertFileSystem
        {
            get { return this.convertFileSystem; }
            set { this.convertFileSystem = value; }
        }

        /// <summary>
        /// OSセットアップ（グラフィカルモード）
        /// </summary>
        public int Grafical
        {
            // Grafical keeps this spelling in both the field and the property. Renaming the field
            // would alter what Serializable formatters write.
            get { return this.grafical; }
            set { this.grafical = value; }
        }

        /// <summary>
        /// OS更新
        /// </summary>
        public int UpdateSystem
        {
            get { return this.updateSystem; }
            set { this.updateSystem = value; }
        }

        /// <summary>
        /// SPのhotfix
        /// </summary>
        public int SPHotfix
        {
            get { return this.spHotfix; }
            set { this.spHotfix = value; }
        }

        /// <summary>
        /// アプリケーションインストール
        /// </summary>
        public int InstallApplication
        {
            get { return this.installApplication; }
            set { this.installApplication = value; }
        }

        /// <summary>
        /// Linuxインストール
        /// </summary>
        public int InstallLinux
        {
            get { return this.installLinux; }
            set { this.installLinux = value; }
        }

        /// <summary>
        /// シナリオの途中でエラーが発生したら終了する
        /// </summary>
        public bool ErrorStop
        {
            get { return this.errorStop; }
            set { this.errorStop = value; }
        }
    }
}
