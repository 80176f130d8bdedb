/*
 * Carries the hotfix and application choices for one scenario. It keeps name and parameter lists
 * for available entries, matching lists for the selected entries, two lists of type codes, an
 * apply-at-once flag, a scenario mode and an option value. The class only stores references.
 * Nothing here checks that a name list and its parameter list have the same length, so any pairing
 * by index is kept by the code that fills them.
 */
using System.Collections.Generic;

namespace Caltetix.Dpm.Model
{
    /// <summary>
    /// AP情報
    /// </summary>
    public class APInfo :
        IAPInfo
    {
        /// <summary>
        /// ホットフィックス名リスト
        /// </summary>
        private IList<string> applicationName;
        /// <summary>
        /// ホットフィックスパラメータリスト
        /// </summary>
        private IList<string> applicationDeFaultPara;
        /// <summary>
        /// ホットフィックス選択名リスト
        /// </summary>
        private IList<string> applicationSelect;
        /// <summary>
        /// ホットフィックス選択パラメータリスト
        /// </summary>
        private IList<string> applicationSelectPara;
        /// <summary>
        /// ホットフィックスタイプ（共通以外）
        /// </summary>
        private IList<int> applicationType;
        /// <summary>
        /// ホットフィックスタイプ（共通）
        /// </summary>
        private IList<int> applicationTypeSelect;
        /// <summary>
        /// ホットフィックス即時反映フラグ
        /// </summary>
        private bool updateAtOnce;
        /// <summary>
        /// シナリオ種別
        /// </summary>
        private int mode;
        /// <summary>
        /// ＡＰ選択オプション
        /// </summary>
        private HotfixOption applicationOption;

        /// <summary>
        /// AP情報保存インスタンスの生成
        /// </summary>
        public APInfo()
        {
            // All six lists start as new, empty List instances, so a new object can be read or
            // appended to at once without null checks.
            applicationName = new List<string>();
            applicationDeFaultPara = new List<string>();
            applicationSelect = new List<string>();
            applicationSelectPara = new List<string>();
            applicationType = new List<int>();
            applicationTypeSelect = new List<int>();
            // updateAtOnce and mode get explicit starting values, but applicationOption is not
            // assigned and keeps the default of its type.
            updateAtOnce = false;
            mode = 0;
        }

        /// <summary>
        /// ホットフィックス名リスト
        /// </summary>
        public IList<string> ApplicationName
        {
            // The getter returns the live list, so items a caller adds or removes change this
            // object. The setter replaces the reference outright and accepts null.
            get { return applicationName; }
            set { applicationName = value; }
        }

        /// <summary>
        /// ホットフィックスパラメータリスト
        /// </summary>
        public IList<string> ApplicationDeFaultPara
        {
            get { return applicationDeFaultPara; }
            set { applicationDeFaultPara = value; }
        }

        /// <summary>
        /// ホットフィックス選択名リスト
        /// </summary>
        public IList<string> ApplicationSelect
        {
            get { return applicationSelect; }
            set { applicationSelect = value; }
        }

        /// <summary>
        /// ホットフィックス選択パラメータリスト
        /// </summary>
        public IList<string> ApplicationSelectPara
        {
            get { return applicationSelectPara; }
            set { applicationSelectPara = value; }
        }

        /// <summary>
        /// ホットフィックスタイプ（共通以外）
        /// </summary>
        public IList<int> ApplicationType
        {
            // The type-code lists behave like the string lists: the getter returns the live list
            // and the setter swaps in any list, null included.
            get { return applicationType; }
            set { applicationType = value; }
        }

        /// <summary>
        /// ホットフィックスタイプ（共通）
        /// </summary>
        public IList<int> ApplicationTypeSelect
        {
            get { return applicationTypeSelect; }
            set { applicationTypeSelect = value; }
        }

        /// <summary>
        /// ホットフィックス即時反映フラグ
        /// </summary>
        public bool UpdateAtOnce
        {
            get { return updateAtOnce; }
            set { updateAtOnce = value; }
        }

        /// <summary>
        /// シナリオ種別
        /// </summary>
        public int Mode
        {
            // Mode is a plain int with no range check; the code that reads it decides what each
            // value means.
            get { return mode; }
            set { mode = value; }
        }

        /// <summary>
        /// ＡＰ選択オプション
        /// </summary>
        public HotfixOption ApplicationOption
        {
            get { return applicationOption; }
            set { applicationOption = value; }
        }
    }
}
