namespace WebConsole.Dpm.Business
{
    /// <summary>
    /// ツリー関連のID文字列を取り扱います。
    /// </summary>
    public class TreeID
    {

        #region "Resourceツリーで使用するIDの定義"

        /// <summary>
        /// Resourceのルートノードに設定されるIDです。
        /// </summary>
        public const string Resource_ResourceRootID = "00000000";

        /// <summary>
        /// コンピュータグループのルートノードに設定されるIDです。
        /// </summary>
        public const string Resource_ComputerGroupRootID = "00000001";

        /// <summary>
        /// 新規装置グループのルートノードに設定されるIDです。
        /// </summary>
        public const string Resource_NewComputerGroupID = "00000011";

        /// <summary>
        /// シナリオグループのルートノードに設定されるIDです。
        /// </summary>
        public const string Resource_ScenarioGroupRootID = "00000002";

        /// <summary>
        /// イメージのルートノードに設定されるIDです。
        /// </summary>
        public const string Resource_ImageID = "00000003";

        #endregion

        #region Monitorツリーで使用するIDの定義 

        /// <summary>
        /// ホストマシン監視ツリーのノードに設定されるIDです。
        /// </summary>
        public const string Monitor_MonitorRootID = "40000000";

        /// <summary>
        /// 実行中シナリオ一覧表示のIDです。
        /// </summary>
        public const string Monitor_ScenarioExecuteListID = "40000001";

        /// <summary>
        /// シナリオの実行結果一覧表示のIDです。
        /// </summary>
        public const string Monitor_ScenarioExecuteResultListID = "40000002";
        
        /// <summary>
        /// 自動更新結果一覧表示のIDです。
        /// </summary>
        public const string Monitor_AutoUpdateResultListID = "40000003";

        #endregion
        #region Resource/Monitor/Managementツリー共通のIDの定義

        /// <summary>
        /// シナリオグループ系統のルートノードに設定されるIDです。
        /// </summary>
        public const string ScenarioGroupTreeID = "ScenarioGroupTree";

        /// <summary>
        /// コンピュータグループ系統のルートノードに設定されるIDです。
        /// </summary>
        public const string ComputerGroupTreeID = "ComputerGroupTree";

        #endregion

        #region Managementツリーで使用するIDの定義 

        /// <summary>
        /// ホストマシン監視ツリーのノードに設定されるIDです。
        /// </summary>
        public const string Management_ManagementRootID = "50000000";
        
        /// <summary>
        /// ユーザ管理ツリーのノードに設定されるIDです。
        /// </summary>
        public const string Management_UserID = "50000001";

        /// <summary>
        /// ライセンス管理ツリーのノードに設定されるIDです。
        /// </summary>
        public const string Management_LicenseID = "50000002";

        /// <summary>
        /// マネージャサーバ管理ツリーのノードに設定されるIDです。
        /// </summary>
        public const string Management_ManagerServerID = "50000003";

        #endregion

    }
}
