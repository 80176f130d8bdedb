/*
 * Holds one GuardParameterKind value for each console operation: adding or deleting computers and
 * groups; creating, copying, assigning, running, stopping, updating and releasing scenarios; the
 * automatic update time and option settings; download settings; client password change; DIB
 * collection; and on/off. This lets one value carry a whole set of guard settings between layers.
 * It is a mutable struct made of plain get/set pairs with no logic, so every read returns exactly
 * what was last written. Because it is a struct, it is copied on assignment and whenever a
 * property returns it. A change made to such a copy never reaches the original, so the changed
 * copy must be written back.
 */
using System;

namespace Caltetix.Dpm.Model
{
    /// <summary>
    /// ガード設定パラメータ構造体
    /// </summary>
    [Serializable]
    public struct GuardParameter
    {
        /// <summary>
        /// A new GuardParameter, whether made with new GuardParameter() or default, has every field
        /// at the zero value of GuardParameterKind. There is no constructor that could start the
        /// fields at anything else.
        /// </summary>
        private Caltetix.Dpm.Model.GuardParameterKind addComputer;
        private Caltetix.Dpm.Model.GuardParameterKind addGroup;
        private Caltetix.Dpm.Model.GuardParameterKind assignmentScenario;
        /// <summary>
        /// auOptionSetting and auTimeSetting are separate fields, so setting one never changes the
        /// other.
        /// </summary>
        private Caltetix.Dpm.Model.GuardParameterKind auOptionSetting;
        private Caltetix.Dpm.Model.GuardParameterKind auTimeSetting;
        private Caltetix.Dpm.Model.GuardParameterKind changeClientPassword;
        private Caltetix.Dpm.Model.GuardParameterKind createScenario;
        private Caltetix.Dpm.Model.GuardParameterKind deleteComputer;
        private Caltetix.Dpm.Model.GuardParameterKind deleteGroup;
        private Caltetix.Dpm.Model.GuardParameterKind deleteScenario;
        /// <summary>
        /// copyScenario sits among the delete fields, and its property uses the short type name
        /// GuardParameterKind. That name resolves to the same type through the enclosing namespace.
        /// </summary>
        private Caltetix.Dpm.Model.GuardParameterKind copyScenario;
        private Caltetix.Dpm.Model.GuardParameterKind dibExec;
        private Caltetix.Dpm.Model.GuardParameterKind downloadSetting;
        private Caltetix.Dpm.Model.GuardParameterKind executionScenario;
        private Caltetix.Dpm.Model.GuardParameterKind onOff;
        /// <summary>
        /// The field and property keep the spelling relaseScenario / RelaseScenario. The struct is
        /// Serializable, and runtime formatters record private field names, so renaming a field
        /// changes the serialized form that existing data was written with.
        /// </summary>
        private Caltetix.Dpm.Model.GuardParameterKind relaseScenario;
        private Caltetix.Dpm.Model.GuardParameterKind stopScenario;
        private Caltetix.Dpm.Model.GuardParameterKind updateScenario;

        /// <summary>
        /// コンピュータ登録区分
        /// </summary>
        public Caltetix.Dpm.Model.GuardParameterKind AddComputer
        {
            // Each accessor pair reads and writes only its own field and no property depends on
            // another, so guards may be set in any order.
            get { return this.addComputer; }
            set { this.addComputer = value; }
        }

        /// <summary>
        /// グループ登録区分
        /// </summary>
        public Caltetix.Dpm.Model.GuardParameterKind AddGroup
        {
            get { return this.addGroup; }
            set { this.addGroup = value; }
        }

        /// <summary>
        /// シナリオ割り当て区分
        /// </summary>
        public Caltetix.Dpm.Model.GuardParameterKind AssignmentScenario
        {
            get { return this.assignmentScenario; }
            set { this.assignmentScenario = value; }
        }

        /// <summary>
        /// 自動更新詳細設定区分
        /// </summary>
        public Caltetix.Dpm.Model.GuardParameterKind AuOptionSetting
        {
            get { return this.auOptionSetting; }
            set { this.auOptionSetting = value; }
        }

        /// <summary>
        /// 自動更新時刻設定区分
        /// </summary>
        public Caltetix.Dpm.Model.GuardParameterKind AuTimeSetting
        {
            get { return this.auTimeSetting; }
            set { this.auTimeSetting = value; }
        }

        /// <summary>
        /// クライアントPWライセンス変更
        /// </summary>
        public Caltetix.Dpm.Model.GuardParameterKind ChangeClientPassword
        {
            get { return this.changeClientPassword; }
            set { this.changeClientPassword = value; }
        }

        /// <summary>
        /// シナリオ作成区分
        /// </summary>
        public Caltetix.Dpm.Model.GuardParameterKind CreateScenario
        {
            get { return this.createScenario; }
            set { this.createScenario = value; }
        }

        /// <summary>
        /// コンピュータ削除区分
        /// </summary>
        public Caltetix.Dpm.Model.GuardParameterKind DeleteComputer
        {
            get { return this.deleteComputer; }
            set { this.deleteComputer = value; }
        }

        /// <summary>
        /// グループ削除区分
        /// </summary>
        public Caltetix.Dpm.Model.GuardParameterKind DeleteGroup
        {
            get { return this.deleteGroup; }
            set { this.deleteGroup = value; }
        }

        /// <summary>
        /// シナリオ削除区分
        /// </summary>
        public Caltetix.Dpm.Model.GuardParameterKind DeleteScenario
        {
            get { return this.deleteScenario; }
            set { this.deleteScenario = value; }
        }

        /// <summary>
        /// シナリオコピー
        /// </summary>
        public GuardParameterKind CopyScenario
        {
            get { return this.copyScenario; }
            set { this.copyScenario = value; }
        }

        /// <summary>
        /// 配信状況のDIB取得区分
        /// </summary>
        public Caltetix.Dpm.Model.GuardParameterKind DIBExec
        {
            get { return this.dibExec; }
            set { this.dibExec = value; }
        }

        /// <summary>
        /// ダウンロード設定区分
        /// </summary>
        public Caltetix.Dpm.Model.GuardParameterKind DownloadSetting
        {
            get { return this.downloadSetting; }
            set { this.downloadSetting = value; }
        }

        /// <summary>
        /// シナリオ実行区分
        /// </summary>
        public Caltetix.Dpm.Model.GuardParameterKind ExecutionScenario
        {
            get { return this.executionScenario; }
            set { this.executionScenario = value; }
        }

        /// <summary>
        /// オン/オフ区分
        /// </summary>
        public Caltetix.Dpm.Model.GuardParameterKind OnOff
        {
            get { return this.onOff; }
            set { this.onOff = value; }
        }

        /// <summary>
        /// シナリオ解除区分
        /// </summary>
        public Caltetix.Dpm.Model.GuardParameterKind RelaseScenario
        {
            get { return this.relaseScenario; }
            set { this.relaseScenario = value; }
        }

        /// <summary>
        /// シナリオ中止区分
        /// </summary>
        public Caltetix.Dpm.Model.GuardParameterKind StopScenario
        {
            get { return this.stopScenario; }
            set { this.stopScenario = value; }
        }

        /// <summary>
        /// シナリオ更新区分
        /// </summary>
        public Caltetix.Dpm.Model.GuardParameterKind UpdateScenario
        {
            get { return this.updateScenario; }
            set { this.updateScenario = value; }
        }
    }
}
