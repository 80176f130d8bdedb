/*
 * Holds summary counts of computers, scenarios and images, including a breakdown of computers by
 * state and of images by kind. It is a plain set of ints marked Serializable, so binary
 * serialization carries its private fields. The class computes nothing and validates nothing.
 */
using System;
using System.Xml.Serialization;

namespace Caltetix.Dpm.Model
{
    /// <summary>
    /// サマリ件数情報
    /// </summary>
    [Serializable]
    public class SummaryCount: ISummaryCountInfo
    {
        /// <summary>
        /// With no constructor, every count starts at the int default of 0, so an unfilled summary
        /// reads as all zeros rather than as missing.
        /// </summary>
        private int computerCountField;
        private int scenarioCountField;
        private int imageCountField;
        /// <summary>
        /// The executing, error and interrupted counts are set independently of ComputerCount, and
        /// nothing here checks that their sum stays within it: for example, ComputerCount 10 with
        /// ErrorComputerCount 12 is accepted.
        /// </summary>
        private int executingComputerCountField;
        private int errorComputerCountField;
        private int interruptComputerCountField;
        /// <summary>
        /// The per-kind image counts are likewise not tied to ImageCount. A total of 5 with package
        /// 3, backup 2 and OS 4 is stored as given, so callers must not assume the kinds add up to
        /// ImageCount.
        /// </summary>
        private int packageImageCountField;
        private int backupImageCountField;
        private int hwImageCountField;
        private int osImageCountField;

        /// <summary>
        /// コンピュータ件数を取得、または設定する。
        /// </summary>
        /// <value>
        /// コンピュータ件数
        /// </value>
        public int ComputerCount
        {
            get { return this.computerCountField; }
            // Setters take any int, negative values included, and store it unchanged.
            set { this.computerCountField = value; }
        }

        /// <summary>
        /// シナリオ件数を取得、または設定する。
        /// </summary>
        /// <value>
        /// シナリオ件数
        /// </value>
        public int ScenarioCount
        {
            get { return this.scenarioCountField; }
            set { this.scenarioCountField = value; }
        }

        /// <summary>
        /// Image件数を取得、または設定する。
        /// </summary>
        /// <value>
        /// Image件数
        /// </value>
        public int ImageCount
        {
            get { return this.imageCountField; }
            set { this.imageCountField = value; }
        }

        /// <summary>
        /// 実行中のコンピュータ件数を取得、または設定する。
        /// </summary>
        /// <value>
        /// 実行中のコンピュータ件数
        /// </value>
        public int ExecutingComputerCount
        {
            get { return this.executingComputerCountField; }
            set { this.executingComputerCountField = value; }
        }

        /// <summary>
        /// エラー状態のコンピュータ件数を取得、または設定する。
        /// </summary>
        /// <value>
        /// エラー状態のコンピュータ件数
        /// </value>
        public int ErrorComputerCount
        {
            get { return this.errorComputerCountField; }
            set { this.errorComputerCountField = value; }
        }

        /// <summary>
        /// 中断状態のコンピュータ件数を取得、または設定する。
        /// </summary>
        /// <value>
        /// 中断状態のコンピュータ件数
        /// </value>
        public int InterruptComputerCount
        {
            get { return this.interruptComputerCountField; }
            set { this.interruptComputerCountField = value; }
        }

        /// <summary>
        /// 配信イメージ件数を取得、または設定する。
        /// </summary>
        /// <value>
        /// 配信イメージ件数
        /// </value>
        public int PackageImageCount
        {
            get { return this.packageImageCountField; }
            set { this.packageImageCountField = value; }
        }

        /// <summary>
        /// バックアップイメージ件数を取得、または設定する。
        /// </summary>
        /// <value>
        /// バックアップイメージ件数
        /// </value>
        public int BackupImageCount
        {
            get { return this.backupImageCountField; }
            set { this.backupImageCountField = value; }
        }
        /// <summary>
        /// ハードウェア情報イメージ件数を取得、または設定する。
        /// </summary>
        /// <value>
        /// ハードウェア情報イメージ件数
        /// </value>
        public int HWImageCount
        {
            // HWImageCount and OSImageCount follow the same pattern, with no link to each other or
            // to the total.
            get { return this.hwImageCountField; }
            set { this.hwImageCountField = value; }
        }
        /// <summary>
        /// OSイメージ件数を取得、または設定する。
        /// </summary>
        /// <value>
        /// OSイメージ件数
        /// </value>
        public int OSImageCount
        {
            get { return this.osImageCountField; }
            set { this.osImageCountField = value; }
        }
    }
}
