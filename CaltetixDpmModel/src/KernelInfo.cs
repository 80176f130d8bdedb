/*
 * Identifies a kernel by architecture and kernel ID, joined with "_" into a resource ID. One
 * constructor builds the ID from the two parts, and the other splits a stored ID back into them.
 * Architecture, KernelID and ResourceID are fixed once built, while the display-name list and the
 * name entered on screen can change.
 */
using System;
using System.Collections.Generic;

namespace Caltetix.Dpm.Model
{
    /// <summary>
    /// カーネル情報
    /// </summary>
    public class KernelInfo : IKernelInfo
    {
        /// <summary>
        /// カーネルリソースIDと各言語
        /// アーキテクチャ、カーネルIDをセットすること。
        /// </summary>
        /// <param name="architecture">string型　アーキテクチャ</param>
        /// <param name="kernelID">string型　カーネルID</param>
        public KernelInfo(string architecture, string kernelID)
        {
            // Null or empty parts become empty strings. For example, ("x86", null) gives the
            // resource ID "x86_", and all three read-only values are non-null.
            if (string.IsNullOrEmpty(architecture))
            {
                this.architectureField = string.Empty;
            }
            else
            {
                this.architectureField = architecture;
            }
            if (string.IsNullOrEmpty(kernelID))
            {
                this.kernelIDField = string.Empty;
            }
            else
            {
                this.kernelIDField = kernelID;
            }

            this.resourceIDField = string.Format("{0}{1}{2}", this.architectureField, serialKernelSeparator, this.kernelIDField);
            this.dispNamesField = new List<String>();
            this.setDispNameField = string.Empty;
        }

        /// <summary>
        /// カーネルリソースIDからのみ情報を設定する場合のコンストラクタ
        /// </summary>
        /// <param name="resourceId">string型　リソースId</param>
        public KernelInfo(string resourceId)
        {
            // Text without "_" cannot be split, so both parts become empty and ResourceID is
            // rebuilt as "_". The same happens for null or empty input.
            if (string.IsNullOrEmpty(resourceId) || resourceId.LastIndexOf(serialKernelSeparator) == -1)
            {
                this.architectureField = string.Empty;
                this.kernelIDField = string.Empty;
            }
            else
            {
                // The split is at the last "_", so "a_b_c" gives architecture "a_b" and kernel ID
                // "c". A kernel ID that itself contains "_" does not come back unchanged after
                // passing through the two-part constructor and then this one.
                int sepIndex = resourceId.LastIndexOf(serialKernelSeparator);
                this.architectureField = resourceId.Substring(0, sepIndex);
                // A trailing "_", as in "x86_", yields an empty kernel ID; a leading one, as in
                // "_k1", yields an empty architecture.
                this.kernelIDField = (sepIndex == resourceId.Length - 1) ? string.Empty : resourceId.Substring(sepIndex + 1);
            }

            // ResourceID is rebuilt from the parts rather than kept as passed; whenever the input
            // contains "_", the rebuilt value equals the input.
            this.resourceIDField = string.Format("{0}{1}{2}", this.architectureField, serialKernelSeparator, this.kernelIDField);
            this.dispNamesField = new List<String>();
            this.setDispNameField = string.Empty;
        }

        /// <summary>
        /// カーネルリソースIDの連結アンダーバー
        /// </summary>
        public const string serialKernelSeparator = "_";

        /// <summary>
        /// アーキテクチャ
        /// </summary>
        private string architectureField;

        /// <summary>
        /// カーネルID
        /// SampleKernel.kernel_redhat.ia32
        /// </summary>
        private string kernelIDField;

        /// <summary>
        /// カーネル各言語リスト
        /// </summary>
        private List<string> dispNamesField;

        /// <summary>
        /// カーネルリソースID
        /// [Architecture]_[KernelID]
        /// </summary>
        private string resourceIDField;

        /// <summary>
        /// カーネル画面表示名
        /// </summary>
        private string setDispNameField;

        /// <summary>
        /// アーキテクチャ
        /// </summary>
        public string Architecture
        {
            get { return this.architectureField; }
        }

        /// <summary>
        /// カーネルID
        /// SampleKernel.kernel_redhat.ia32
        /// </summary>
        public string KernelID
        {
            get { return this.kernelIDField; }
        }

        /// <summary>
        /// カーネル各言語リスト
        /// </summary>
        public List<string> DispNames
        {
            // Only a getter exists, but it returns the live list, so callers add display names
            // directly to it.
            get { return this.dispNamesField; }
        }

        /// <summary>
        /// カーネルリソースID
        /// [Architecture]_[KernelID]
        /// </summary>
        public string ResourceID
        {
            get { return this.resourceIDField; }
        }

        /// <summary>
        /// カーネル画面表示名
        /// 画面から入力された名前
        /// </summary>
        public string SetDispName
        {
            // SetDispName is the only value a caller can change after construction; it starts
            // empty.
            get { return this.setDispNameField; }
            set { this.setDispNameField = value; }
        }
    }
}
