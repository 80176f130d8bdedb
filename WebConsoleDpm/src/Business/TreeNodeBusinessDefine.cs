namespace WebConsole.Dpm.Business
{
    /// <summary>
    /// 視野
    /// </summary>
    public enum ViewType
    {
        /// <summary>
        /// 管理ビュー
        /// </summary>
        ManagementView,

        /// <summary>
        /// リソースビュー
        /// </summary>
        ResourceView,

        /// <summary>
        /// モニタービュー
        /// </summary>
        MonitorView,
    }

    /// <summary>
    /// ツリーノードの種類
    /// </summary>
    public enum TreeNodeKind
    {
        /// <summary>
        /// 種類不明
        /// </summary>
        Unknown,

        /// <summary>
        /// 資源
        /// </summary>
        Resource_Computer,

        /// <summary>
        /// 資源/シナリオ管理
        /// </summary>
        Resource_ScenarioGroupList,
    }

    /// <summary>
    /// ツリーノードの種類
    /// </summary>
    public enum TreeNodeType
    {
        /// <summary>
        /// 管理サーバ
        /// </summary>
        Manager,

        /// <summary>
        /// コンピュータ
        /// </summary>
        ComputerGroupList,

        /// <summary>
        /// シナリオ
        /// </summary>
        ScenarioGroupList,

        /// <summary>
        /// イメージ
        /// </summary>
        Image,

        /// <summary>
        /// コンピュータグループ
        /// </summary>
        ComputerGroup,

        /// <summary>
        /// シナリオグループ
        /// </summary>
        ScenarioGroup,

        /// <summary>
        /// コンピュータ
        /// </summary>
        Computer,

        /// <summary>
        /// シナリオ
        /// </summary>
        Scenario,

        /// <summary>
        /// 新規作成用
        /// </summary>
        NewComputerGroup,

        /// <summary>
        /// 新規作成用
        /// </summary>
        NewComputer
    }
}
