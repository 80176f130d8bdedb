namespace Resources.Message.DPM {
    /// <summary>
    ///   指定されたリソース型の、厳密に型指定されたリソース クラスです。
    /// </summary>
    // このクラスは StronglyTypedResourceBuilder クラスが ResGen
    // または Visual Studio のようなツールを使用して生成されました。
    // メンバーを追加または削除するには、.ResX ファイルを編集して、/str オプションと共に
    // ResGen を実行し直すか、または VS プロジェクトをビルドし直します。
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class Global {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Global() {
        }
        
        /// <summary>
        ///   このクラスによって使用されているキャッシュされた ResourceManager インスタンスを返します。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Resources.Message.DPM.Global", typeof(Global).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   すべてについて、現在のスレッドの CurrentUICulture プロパティをオーバーライドします
        ///   現在のスレッドの CurrentUICulture プロパティをオーバーライドします。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   <Text>クライアント端末から送信できるファイル容量は、 最大
        ///                {0} バイトまでです。</Text> に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string Text_MaxFileSize {
            get {
                return ResourceManager.GetString("Text_MaxFileSize", resourceCulture);
            }
        }
        
        /// <summary>
        ///   <Title>コンピュータの登録</Title> に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string Title_AddComputer {
            get {
                return ResourceManager.GetString("Title_AddComputer", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ローカライズされた <Title>グループの登録</Title> のような文字列を検索します。
        /// </summary>
        public static string Title_AddGroup {
            get {
                return ResourceManager.GetString("Title_AddGroup", resourceCulture);
            }
        }
        
        /// <summary>
        ///   <Title>ライセンスの登録</Title> に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string Title_AddLicense {
            get {
                return ResourceManager.GetString("Title_AddLicense", resourceCulture);
            }
        }
        
        /// <summary>
        ///   <Title>コンピュータの登録</Title> に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string Title_AddNewComputer {
            get {
                return ResourceManager.GetString("Title_AddNewComputer", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ローカライズされた <Title>パッケージサーバの登録</Title> のような文字列を検索します。
        /// </summary>
        public static string Title_AddPackageWebServer {
            get {
                return ResourceManager.GetString("Title_AddPackageWebServer", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ローカライズされた <Title>シナリオの登録</Title> のような文字列を検索します。
        /// </summary>
        public static string Title_AddScenario {
            get {
                return ResourceManager.GetString("Title_AddScenario", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ローカライズされた <Title>シナリオグループの登録</Title> のような文字列を検索します。
        /// </summary>
        public static string Title_AddScenarioGroup {
            get {
                return ResourceManager.GetString("Title_AddScenarioGroup", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ローカライズされた <Title>ログインユーザの登録</Title> のような文字列を検索します。
        /// </summary>
        public static string Title_AddUser {
            get {
                return ResourceManager.GetString("Title_AddUser", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ローカライズされた <Title>エラーリストのクリア</Title> のような文字列を検索します。
        /// </summary>
        public static string Title_AllStatusClear {
            get {
                return ResourceManager.GetString("Title_AllStatusClear", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ローカライズされた <Title>シナリオの適用</Title> のような文字列を検索します。
        /// </summary>
        public static string Title_ApplyScenario {
            get {
                return ResourceManager.GetString("Title_ApplyScenario", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ローカライズされた <Title>自動更新</Title> のような文字列を検索します。
        /// </summary>
        public static string Title_AutoUpdate {
            get {
                return ResourceManager.GetString("Title_AutoUpdate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ローカライズされた <Title>自動更新結果</Title> のような文字列を検索します。
        /// </summary>
        public static string Title_AutoUpdateDetail {
            get {
                return ResourceManager.GetString("Title_AutoUpdateDetail", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ローカライズされた <Title>自動更新結果リスト</Title> のような文字列を検索します。
        /// </summary>
        public static string Title_AutoUpdateResultList {
            get {
                return ResourceManager.GetString("Title_AutoUpdateResultList", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ローカライズされた <Title>バックアップイメージ情報</Title> のような文字列を検索します。
        /// </summary>
        public static string Title_BackupImageDetail {
            get {
                return ResourceManager.GetString("Title_BackupImageDetail", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ローカライズされた <Title>登録済みパッケージ一覧情報</Title> のような文字列を検索します。
        /// </summary>
        public static string Title_BackupRestoreExeList {
            get {
                return ResourceManager.GetString("Title_BackupRestoreExeList", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ローカライズされた <Title>シナリオの一括適用</Title> のような文字列を検索します。
        /// </summary>
        public static string Title_BatchAssignScenario {
            get {
                return ResourceManager.GetString("Title_BatchAssignScenario", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ローカライズされた <Title>自動更新お知らせの一括通知</Title> のような文字列を検索します。
        /// </summary>
        public static string Title_BatchAutoUpdateNotify {
            get {
                return ResourceManager.GetString("Title_BatchAutoUpdateNotify", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ローカライズされた <Title>シナリオの一斉配信</Title> のような文字列を検索します。
        /// </summary>
        public static string Title_BatchDisPatchScenario {
            get {
                return ResourceManager.GetString("Title_BatchDisPatchScenario", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ローカライズされた <Title>シナリオの一括実行</Title> のような文字列を検索します。
        /// </summary>
        public static string Title_BatchExecuteScenario {
            get {
                return ResourceManager.GetString("Title_BatchExecuteScenario", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ローカライズされた <Title>電源一括ON実行</Title> のような文字列を検索します。
        /// </summary>
        public static string Title_BatchPowerOn {
            get {
                return ResourceManager.GetString("Title_BatchPowerOn", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ローカライズされた <Title>自動更新時刻の一括設定</Title> のような文字列を検索します。
        /// </summary>
        public static string Title_BatchSetAutoUpdateTime {
            get {
                return ResourceManager.GetString("Title_BatchSetAutoUpdateTime", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ローカライズされた <Title>IPアドレスの一斉設定</Title> のような文字列を検索します。
        /// </summary>
        public static string Title_BatchSetNetwork {
            get {
                return ResourceManager.GetString("Title_BatchSetNetwork", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ローカライズされた <Title>電源一括OFF実行</Title> のような文字列を検索します。
        /// </summary>
        public static string Title_BatchShutdown {
            get {
                return ResourceManager.GetString("Title_BatchShutdown", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ローカライズされた <Title>シナリオの一括停止</Title> のような文字列を検索します。
        /// </summary>
        public static string Title_BatchStopScenario {
            get {
                return ResourceManager.GetString("Title_BatchStopScenario", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ローカライズされた <Title>パスワードの変更</Title> のような文字列を検索します。
        /// </summary>
        public static string Title_ChangePassword {
            get {
                return ResourceManager.GetString("Title_ChangePassword", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ローカライズされた <Title>コンピュータ詳細情報</Title> のような文字列を検索します。
        /// </summary>
        public static string Title_ComputerDetail {
            get {
                return ResourceManager.GetString("Title_ComputerDetail", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ローカライズされた <Title>ファイルから登録４</Title> のような文字列を検索します。
        /// </summary>
        public static string Title_ComputerInfoImport {
            get {
                return ResourceManager.GetString("Title_ComputerInfoImport", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ローカライズされた <Title>シナリオのコピー</Title> のような文字列を検索します。
        /// </summary>
        public static string Title_CopyScenario {
            get {
                return ResourceManager.GetString("Title_CopyScenario", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ローカライズされた <Title>詳細設定</Title> のような文字列を検索します。
        /// </summary>
        public static string Title_DetailSetting {
            get {
                return ResourceManager.GetString("Title_DetailSetting", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ローカライズされた <Title>ディスクビューワー</Title> のような文字列を検索します。
        /// </summary>
        public static string Title_DiskViewer {
            get {
                return ResourceManager.GetString("Title_DiskViewer", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ローカライズされた <Title>ダウンロード速度の設定</Title> のような文字列を検索します。
        /// </summary>
        public static string Title_DownLoadSetting {
            get {
                return ResourceManager.GetString("Title_DownLoadSetting", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ローカライズされた <Title>コンピュータの編集</Title> のような文字列を検索します。
        /// </summary>
        public static string Title_EditComputer {
            get {
                return ResourceManager.GetString("Title_EditComputer", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ローカライズされた <Title>グループの編集</Title> のような文字列を検索します。
        /// </summary>
        public static string Title_EditGroup {
            get {
                return ResourceManager.GetString("Title_EditGroup", resourceCulture);
            }
        }
        
        /// <summary>
        ///   <Title>パッケージサーバの編集</Title> に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string Title_EditPackageWebServer {
            get {
                return ResourceManager.GetString("Title_EditPackageWebServer", resourceCulture);
            }
        }
        
        /// <summary>
        ///   <Title>シナリオの編集</Title> に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string Title_EditScenario {
            get {
                return ResourceManager.GetString("Title_EditScenario", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ローカライズされた <Title>シナリオグループの編集</Title> のような文字列を検索します。
        /// </summary>
        public static string Title_EditScenarioGroup {
            get {
                return ResourceManager.GetString("Title_EditScenarioGroup", resourceCulture);
            }
        }
        
        /// <summary>
        ///   <Title>ログイン情報の編集</Title> に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string Title_EditUser {
            get {
                return ResourceManager.GetString("Title_EditUser", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ローカライズされた <Title>実行するパッケージ一覧の表示</Title> のような文字列を検索します。
        /// </summary>
        public static string Title_ExcutePackageList {
            get {
                return ResourceManager.GetString("Title_ExcutePackageList", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ローカライズされた <Title>ファイル実行</Title> のような文字列を検索します。
        /// </summary>
        public static string Title_FileExecute {
            get {
                return ResourceManager.GetString("Title_FileExecute", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ローカライズされた <Title>ファイル実行結果リスト</Title> のような文字列を検索します。
        /// </summary>
        public static string Title_FileExecuteResultList {
            get {
                return ResourceManager.GetString("Title_FileExecuteResultList", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ローカライズされた <Title>ファイル操作</Title> のような文字列を検索します。
        /// </summary>
        public static string Title_FileOperation {
            get {
                return ResourceManager.GetString("Title_FileOperation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ローカライズされた <Title>リモートファイル操作</Title> のような文字列を検索します。
        /// </summary>
        public static string Title_FileSystem {
            get {
                return ResourceManager.GetString("Title_FileSystem", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ローカライズされた <Title>ファイルアップロード</Title> のような文字列を検索します。
        /// </summary>
        public static string Title_FileUpLoad {
            get {
                return ResourceManager.GetString("Title_FileUpLoad", resourceCulture);
            }
        }
        
        /// <summary>
        ///   <Title>グループ詳細情報</Title> に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string Title_GroupDetail {
            get {
                return ResourceManager.GetString("Title_GroupDetail", resourceCulture);
            }
        }
        
        /// <summary>
        ///   <Title>グループ一覧</Title> に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string Title_GroupList {
            get {
                return ResourceManager.GetString("Title_GroupList", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ローカライズされた <Title>ガードパラメータ設定</Title> のような文字列を検索します。
        /// </summary>
        public static string Title_GuardParameterSetting {
            get {
                return ResourceManager.GetString("Title_GuardParameterSetting", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ローカライズされた <Title>適用ホットフィックスリスト</Title> のような文字列を検索します。
        /// </summary>
        public static string Title_HotFixApplicationList {
            get {
                return ResourceManager.GetString("Title_HotFixApplicationList", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ローカライズされた <Title>ホットフィックスリスト</Title> のような文字列を検索します。
        /// </summary>
        public static string Title_HotFixList {
            get {
                return ResourceManager.GetString("Title_HotFixList", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ローカライズされた <Title>ライセンス一覧</Title> のような文字列を検索します。
        /// </summary>
        public static string Title_LicenseList {
            get {
                return ResourceManager.GetString("Title_LicenseList", resourceCulture);
            }
        }
        
        /// <summary>
        ///   <Title>ログイン</Title> に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string Title_Login {
            get {
                return ResourceManager.GetString("Title_Login", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ローカライズされた <Title>ログインユーザ一覧</Title> のような文字列を検索します。
        /// </summary>
        public static string Title_LoginUserList {
            get {
                return ResourceManager.GetString("Title_LoginUserList", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ローカライズされた <Title>管理情報</Title> のような文字列を検索します。
        /// </summary>
        public static string Title_Management {
            get {
                return ResourceManager.GetString("Title_Management", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ローカライズされた <Title>管理サーバ詳細</Title> のような文字列を検索します。
        /// </summary>
        public static string Title_ManagerServerDetail {
            get {
                return ResourceManager.GetString("Title_ManagerServerDetail", resourceCulture);
            }
        }
        
        /// <summary>
        ///   <Title>管理サーバ情報サマリ</Title> に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string Title_ManagerSummary {
            get {
                return ResourceManager.GetString("Title_ManagerSummary", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ローカライズされた <Title>ログファイルの最大出力数設定</Title> のような文字列を検索します。
        /// </summary>
        public static string Title_MaxLogNumSetting {
            get {
                return ResourceManager.GetString("Title_MaxLogNumSetting", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ローカライズされた <Title>機器監視情報サマリ</Title> のような文字列を検索します。
        /// </summary>
        public static string Title_MonitorSummary {
            get {
                return ResourceManager.GetString("Title_MonitorSummary", resourceCulture);
            }
        }
        
        /// <summary>
        ///   <Title>グループ移動</Title> に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string Title_MoveComputer {
            get {
                return ResourceManager.GetString("Title_MoveComputer", resourceCulture);
            }
        }
        
        /// <summary>
        ///   <Title>新規端末情報</Title> に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string Title_NewComputerDetail {
            get {
                return ResourceManager.GetString("Title_NewComputerDetail", resourceCulture);
            }
        }
        
        /// <summary>
        ///   <Title>新規端末一覧</Title> に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string Title_NewComputerList {
            get {
                return ResourceManager.GetString("Title_NewComputerList", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ローカライズされた <Title>パッケージ詳細</Title> のような文字列を検索します。
        /// </summary>
        public static string Title_PackageDetail {
            get {
                return ResourceManager.GetString("Title_PackageDetail", resourceCulture);
            }
        }
        
        /// <summary>
        ///   <Title>パッケージ実行結果詳細情報</Title> に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string Title_PackageExecuteResultDetail {
            get {
                return ResourceManager.GetString("Title_PackageExecuteResultDetail", resourceCulture);
            }
        }
        
        /// <summary>
        ///   <Title>パッケージ実行結果</Title> に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string Title_PackageExecuteResultList {
            get {
                return ResourceManager.GetString("Title_PackageExecuteResultList", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ローカライズされた <Title>端末インストール状況</Title> のような文字列を検索します。
        /// </summary>
        public static string Title_PackageInstallStatus {
            get {
                return ResourceManager.GetString("Title_PackageInstallStatus", resourceCulture);
            }
        }
        
        /// <summary>
        ///   <Title>パッケージ一覧</Title> に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string Title_PackageList {
            get {
                return ResourceManager.GetString("Title_PackageList", resourceCulture);
            }
        }
        
        /// <summary>
        ///   <Title>パッケージサーバ詳細情報</Title> に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string Title_PackageWebServerDetail {
            get {
                return ResourceManager.GetString("Title_PackageWebServerDetail", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ローカライズされた <Title>パッケージサーバ情報のプロパティ</Title> のような文字列を検索します。
        /// </summary>
        public static string Title_PackageWebServerProperty {
            get {
                return ResourceManager.GetString("Title_PackageWebServerProperty", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ローカライズされた <Title>電源スケジュール</Title> のような文字列を検索します。
        /// </summary>
        public static string Title_PowerSchedule {
            get {
                return ResourceManager.GetString("Title_PowerSchedule", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ローカライズされた <Title>シナリオ確認</Title> のような文字列を検索します。
        /// </summary>
        public static string Title_ScenarioComfim {
            get {
                return ResourceManager.GetString("Title_ScenarioComfim", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ローカライズされた <Title>シナリオ実行結果一覧</Title> のような文字列を検索します。
        /// </summary>
        public static string Title_ScenarioExecList {
            get {
                return ResourceManager.GetString("Title_ScenarioExecList", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ローカライズされた <Title>シナリオ実行エラー詳細</Title> のような文字列を検索します。
        /// </summary>
        public static string Title_ScenarioExecuteErrorDetail {
            get {
                return ResourceManager.GetString("Title_ScenarioExecuteErrorDetail", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ローカライズされた <Title>シナリオ実行結果</Title> のような文字列を検索します。
        /// </summary>
        public static string Title_ScenarioExecuteResultList {
            get {
                return ResourceManager.GetString("Title_ScenarioExecuteResultList", resourceCulture);
            }
        }
        
        /// <summary>
        ///   <Title>シナリオグループ詳細情報</Title> に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string Title_ScenarioGroupDetail {
            get {
                return ResourceManager.GetString("Title_ScenarioGroupDetail", resourceCulture);
            }
        }
        
        /// <summary>
        ///   <Title>シナリオグループ一覧</Title> に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string Title_ScenarioGroupList {
            get {
                return ResourceManager.GetString("Title_ScenarioGroupList", resourceCulture);
            }
        }
        
        /// <summary>
        ///   <Title>シナリオ一覧</Title> に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string Title_ScenarioList {
            get {
                return ResourceManager.GetString("Title_ScenarioList", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ローカライズされた <Title>シナリオプロパティ</Title> のような文字列を検索します。
        /// </summary>
        public static string Title_ScenarioProperty {
            get {
                return ResourceManager.GetString("Title_ScenarioProperty", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ローカライズされた <Title>ログインユーザ情報一覧</Title> のような文字列を検索します。
        /// </summary>
        public static string Title_UserList {
            get {
                return ResourceManager.GetString("Title_UserList", resourceCulture);
            }
        }
    }
}
