namespace Resources {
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
    public class ControlMessages {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;

        internal ControlMessages() {
        }
        
        /// <summary>
        ///   このクラスによって使用されているキャッシュされた ResourceManager インスタンスを返します。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Resources.ControlMessages", typeof(ControlMessages).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   このリソース型を使用して、すべての Resource Lookup
        ///   に対して現在のスレッドの CurrentUICulture プロパティをオーバーライドします。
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
        ///   戻る に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string Button_Back {
            get {
                return ResourceManager.GetString("Button_Back", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ローカライズされた キャンセル のような文字列を検索します。
        /// </summary>
        public static string Button_Cancel {
            get {
                return ResourceManager.GetString("Button_Cancel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   閉じる に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string Button_Close {
            get {
                return ResourceManager.GetString("Button_Close", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ローカライズされた 確認 のような文字列を検索します。
        /// </summary>
        public static string Button_Confirm {
            get {
                return ResourceManager.GetString("Button_Confirm", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ローカライズされた 完了 のような文字列を検索します。
        /// </summary>
        public static string Button_Finish {
            get {
                return ResourceManager.GetString("Button_Finish", resourceCulture);
            }
        }
        
        /// <summary>
        ///   次へ に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string Button_Next {
            get {
                return ResourceManager.GetString("Button_Next", resourceCulture);
            }
        }
        
        /// <summary>
        ///   いいえ に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string Button_No {
            get {
                return ResourceManager.GetString("Button_No", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ローカライズされた OK のような文字列を検索します。
        /// </summary>
        public static string Button_OK {
            get {
                return ResourceManager.GetString("Button_OK", resourceCulture);
            }
        }
        
        /// <summary>
        ///   はい に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string Button_Yes {
            get {
                return ResourceManager.GetString("Button_Yes", resourceCulture);
            }
        }
        
        /// <summary>
        ///   <Msg>対象となる</Msg> に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string Msg_Confirm_DeleteLicense {
            get {
                return ResourceManager.GetString("Msg_Confirm_DeleteLicense", resourceCulture);
            }
        }
        
        /// <summary>
        ///   <Msg>対象となるシナリオは</Msg> に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string Msg_Confirm_DeleteScenario {
            get {
                return ResourceManager.GetString("Msg_Confirm_DeleteScenario", resourceCulture);
            }
        }
        
        /// <summary>
        ///   <Msg>対象端末のうち、</Msg> に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string Msg_Confirm_Execution {
            get {
                return ResourceManager.GetString("Msg_Confirm_Execution", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ローカライズされた <Msg>ログインに失敗しました。
        ///再度IDとパスワードを入力してください。
        ///</Msg> のような文字列を検索します。
        /// </summary>
        public static string Msg_Error_401 {
            get {
                return ResourceManager.GetString("Msg_Error_401", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ローカライズされた <Msg>操作を実行する権限がありません。
        ///システム管理者に権限の付与を依頼してください。
        ///</Msg> のような文字列を検索します。
        /// </summary>
        public static string Msg_Error_403 {
            get {
                return ResourceManager.GetString("Msg_Error_403", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ローカライズされた <Msg>操作に失敗しました。
        ///再度実行してください。</Msg> のような文字列を検索します。
        /// </summary>
        public static string Msg_Error_404 {
            get {
                return ResourceManager.GetString("Msg_Error_404", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ローカライズされた <Msg>ページが開けなかったため、この処理を実行できません。
        ///管理サーバの稼動状況を確認してください。</Msg> のような文字列を検索します。
        /// </summary>
        public static string Msg_Error_AjaxException {
            get {
                return ResourceManager.GetString("Msg_Error_AjaxException", resourceCulture);
            }
        }
        
        /// <summary>
        ///   <Msg>開始日時と終了日時が</Msg> に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string Msg_Error_DateFormat {
            get {
                return ResourceManager.GetString("Msg_Error_DateFormat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ローカライズされた <Msg>終了日時が今日の日付より過去の日時になっています。</Msg> のような文字列を検索します。
        /// </summary>
        public static string Msg_Error_DateRangeEnd {
            get {
                return ResourceManager.GetString("Msg_Error_DateRangeEnd", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ローカライズされた <Msg>開始日時が今日の日付より過去の日時になっています。</Msg> のような文字列を検索します。
        /// </summary>
        public static string Msg_Error_DateRangeStart {
            get {
                return ResourceManager.GetString("Msg_Error_DateRangeStart", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ローカライズされた <Msg>開始日時は、終了日時より後の日時には設定できません。</Msg> のような文字列を検索します。
        /// </summary>
        public static string Msg_Error_DateRangeStartEnd {
            get {
                return ResourceManager.GetString("Msg_Error_DateRangeStartEnd", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ローカライズされた <Msg>入力したパスワードが一致しません。
        ///もう一度入力してください。</Msg> のような文字列を検索します。
        /// </summary>
        public static string Msg_Error_DifferentPassword {
            get {
                return ResourceManager.GetString("Msg_Error_DifferentPassword", resourceCulture);
            }
        }
        
        /// <summary>
        ///   <Msg>管理サーバとの通信に失敗しました。
        ///管理サーバの稼動状況を確認してください。</Msg> に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string Msg_Error_Disconnect {
            get {
                return ResourceManager.GetString("Msg_Error_Disconnect", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ローカライズされた <Msg>既に[ディスク番号</Msg> のような文字列を検索します。
        /// </summary>
        public static string Msg_Error_DiskAndPartitionDuplicate {
            get {
                return ResourceManager.GetString("Msg_Error_DiskAndPartitionDuplicate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   <Msg>処理が失敗しました。
        ///リトライするか、Administratorに相談してください。</Msg> に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string Msg_Error_Fail {
            get {
                return ResourceManager.GetString("Msg_Error_Fail", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ローカライズされた <Msg>失敗しました。
        ///</Msg> のような文字列を検索します。
        /// </summary>
        public static string Msg_Error_Failure {
            get {
                return ResourceManager.GetString("Msg_Error_Failure", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ローカライズされた <Msg>無効なファイルが指定されました。
        ///正しいファイルを指定してください。
        ///</Msg> のような文字列を検索します。
        /// </summary>
        public static string Msg_Error_FileNotExist {
            get {
                return ResourceManager.GetString("Msg_Error_FileNotExist", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ローカライズされた <Msg>配信設定対象フォルダの選択に失敗しました。</Msg> のような文字列を検索します。
        /// </summary>
        public static string Msg_Error_GetFolderInfo {
            get {
                return ResourceManager.GetString("Msg_Error_GetFolderInfo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ローカライズされた <Msg>既に、[HBA</Msg> のような文字列を検索します。
        /// </summary>
        public static string Msg_Error_HBADuplicate {
            get {
                return ResourceManager.GetString("Msg_Error_HBADuplicate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ローカライズされた <Msg>処理中にエラーが発生しました。</Msg> のような文字列を検索します。
        /// </summary>
        public static string Msg_Error_Internal {
            get {
                return ResourceManager.GetString("Msg_Error_Internal", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ローカライズされた <Msg>処理中にエラーが発生したため、
        ///一部の機能が利用できません。</Msg> のような文字列を検索します。
        /// </summary>
        public static string Msg_Error_Internal2 {
            get {
                return ResourceManager.GetString("Msg_Error_Internal2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ローカライズされた <Msg>指定された日付の形式が正しくありません。</Msg> のような文字列を検索します。
        /// </summary>
        public static string Msg_Error_InvalidDate {
            get {
                return ResourceManager.GetString("Msg_Error_InvalidDate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ローカライズされた <Msg>ディスク番号が不正です。
        ///ディスク番号を再度確認下さい。</Msg> のような文字列を検索します。
        /// </summary>
        public static string Msg_Error_InvalidDiskNumber {
            get {
                return ResourceManager.GetString("Msg_Error_InvalidDiskNumber", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ローカライズされた <Msg>日時の形式が不正です。
        ///</Msg> のような文字列を検索します。
        /// </summary>
        public static string Msg_Error_InvalidMonthFormat {
            get {
                return ResourceManager.GetString("Msg_Error_InvalidMonthFormat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ローカライズされた <Msg>管理サーバから返されたパラメータの形式が不正です。
        ///</Msg> のような文字列を検索します。
        /// </summary>
        public static string Msg_Error_InvalidParameterFormat {
            get {
                return ResourceManager.GetString("Msg_Error_InvalidParameterFormat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ローカライズされた <Msg>プロダクトキーに規定外の文字が含まれています。
        ///</Msg> のような文字列を検索します。
        /// </summary>
        public static string Msg_Error_InvalidProductKey {
            get {
                return ResourceManager.GetString("Msg_Error_InvalidProductKey", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ローカライズされた <Msg>マルチキャストIPが不正です。
        ///IPアドレスを再度確認下さい。</Msg> のような文字列を検索します。
        /// </summary>
        public static string Msg_Error_MulticastIP {
            get {
                return ResourceManager.GetString("Msg_Error_MulticastIP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ローカライズされた <Msg>指定したディスク番号とパーティション番号の対応情報が複数定義されています。ディスクごとにパーティション番号は１つとなるよう修正して下さい。
        ///</Msg> のような文字列を検索します。
        /// </summary>
        public static string Msg_Error_MultiDisk {
            get {
                return ResourceManager.GetString("Msg_Error_MultiDisk", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ローカライズされた <Msg>指定したディスク番号とパーティション番号の対応情報は、256個までしか設定できません。共有フォルダ名と共有マルチキャストを組合せてみてください。
        ///</Msg> のような文字列を検索します。
        /// </summary>
        public static string Msg_Error_MultiDiskLength {
            get {
                return ResourceManager.GetString("Msg_Error_MultiDiskLength", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ローカライズされた <Msg>リストア対象パーティションの指定行は</Msg> のような文字列を検索します。
        /// </summary>
        public static string Msg_Error_MultiPartition {
            get {
                return ResourceManager.GetString("Msg_Error_MultiPartition", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ローカライズされた <Msg>リストア対象パーティションが選択されていません。</Msg> のような文字列を検索します。
        /// </summary>
        public static string Msg_Error_PartitionList {
            get {
                return ResourceManager.GetString("Msg_Error_PartitionList", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ローカライズされた <Msg>管理対象の端末の行は</Msg> のような文字列を検索します。
        /// </summary>
        public static string Msg_Error_PowerOnShutdown {
            get {
                return ResourceManager.GetString("Msg_Error_PowerOnShutdown", resourceCulture);
            }
        }
        
        /// <summary>
        ///   <Msg>他のコンソールを操作されたため、</Msg> に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string Msg_Error_SessionTimeout {
            get {
                return ResourceManager.GetString("Msg_Error_SessionTimeout", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ローカライズされた <Msg>指定した端末名に半角スペースが含まれています。
        ///</Msg> のような文字列を検索します。
        /// </summary>
        public static string Msg_Error_SpaceHostName {
            get {
                return ResourceManager.GetString("Msg_Error_SpaceHostName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ローカライズされた <Msg>不明なエラーが発生しました。
        ///システム管理者に連絡してください。
        ///裏画面もご確認ください。</Msg> のような文字列を検索します。
        /// </summary>
        public static string Msg_Error_Unknown {
            get {
                return ResourceManager.GetString("Msg_Error_Unknown", resourceCulture);
            }
        }
        
        /// <summary>
        ///   <Msg>次回以降表示しない</Msg> に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string Msg_Info_DoNotShowDialogAgain {
            get {
                return ResourceManager.GetString("Msg_Info_DoNotShowDialogAgain", resourceCulture);
            }
        }
        
        /// <summary>
        ///   <Msg>読込中</Msg> に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string Msg_Info_Loading {
            get {
                return ResourceManager.GetString("Msg_Info_Loading", resourceCulture);
            }
        }
        
        /// <summary>
        ///   <Msg>完了しました。
        ///</Msg> に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string Msg_Info_Success {
            get {
                return ResourceManager.GetString("Msg_Info_Success", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ローカライズされた <Msg>非表示</Msg> のような文字列を検索します。
        /// </summary>
        public static string Msg_Menu_Hide {
            get {
                return ResourceManager.GetString("Msg_Menu_Hide", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ローカライズされた <Msg>機能説明</Msg> のような文字列を検索します。
        /// </summary>
        public static string Msg_Menu_Show {
            get {
                return ResourceManager.GetString("Msg_Menu_Show", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ローカライズされた <Msg>リストへの追加を行っていないフィールドがあります。内容を見直して下さい。</Msg> のような文字列を検索します。
        /// </summary>
        public static string Msg_Warning_Add {
            get {
                return ResourceManager.GetString("Msg_Warning_Add", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ローカライズされた <Msg>最小値よりも小さな数値は入力できません。</Msg> のような文字列を検索します。
        /// </summary>
        public static string Msg_Warning_BetweenNumberInput {
            get {
                return ResourceManager.GetString("Msg_Warning_BetweenNumberInput", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ローカライズされた <Msg>終了日には本日以前の日付を入力できません。</Msg> のような文字列を検索します。
        /// </summary>
        public static string Msg_Warning_EndDayEarlierThanToday {
            get {
                return ResourceManager.GetString("Msg_Warning_EndDayEarlierThanToday", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ローカライズされた <Msg>未入力のフィールドがあります。内容を見直して下さい。</Msg> のような文字列を検索します。
        /// </summary>
        public static string Msg_Warning_Input {
            get {
                return ResourceManager.GetString("Msg_Warning_Input", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ローカライズされた <Msg>パッケージは、最低一つ選択する必要があります。
        ///</Msg> のような文字列を検索します。
        /// </summary>
        public static string Msg_Warning_InputOne {
            get {
                return ResourceManager.GetString("Msg_Warning_InputOne", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ローカライズされた <Msg>指定した範囲外の数値が入力されています。</Msg> のような文字列を検索します。
        /// </summary>
        public static string Msg_Warning_IntegerInput {
            get {
                return ResourceManager.GetString("Msg_Warning_IntegerInput", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ローカライズされた <Msg>整数値以外の文字が入力されています。</Msg> のような文字列を検索します。
        /// </summary>
        public static string Msg_Warning_IntegerInput2 {
            get {
                return ResourceManager.GetString("Msg_Warning_IntegerInput2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ローカライズされた <Msg>入力した周期処理の設定が重複しています。</Msg> のような文字列を検索します。
        /// </summary>
        public static string Msg_Warning_ItemConflict {
            get {
                return ResourceManager.GetString("Msg_Warning_ItemConflict", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ローカライズされた <Msg>英小文字以外の文字が入力されています。</Msg> のような文字列を検索します。
        /// </summary>
        public static string Msg_Warning_Letter {
            get {
                return ResourceManager.GetString("Msg_Warning_Letter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ローカライズされた <Msg>英数字以外の文字が入力されました。</Msg> のような文字列を検索します。
        /// </summary>
        public static string Msg_Warning_LetterAndNum {
            get {
                return ResourceManager.GetString("Msg_Warning_LetterAndNum", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ローカライズされた <Msg>最大値よりも大きな数値は入力できません。</Msg> のような文字列を検索します。
        /// </summary>
        public static string Msg_Warning_MaxNumberInput {
            get {
                return ResourceManager.GetString("Msg_Warning_MaxNumberInput", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ローカライズされた <Msg>選択されていないリストがあります。内容を見直して下さい。</Msg> のような文字列を検索します。
        /// </summary>
        public static string Msg_Warning_Select {
            get {
                return ResourceManager.GetString("Msg_Warning_Select", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ローカライズされた <Msg>指定した文字数が短すぎるため入力できません。</Msg> のような文字列を検索します。
        /// </summary>
        public static string Msg_Warning_ShortLengthInput {
            get {
                return ResourceManager.GetString("Msg_Warning_ShortLengthInput", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ローカライズされた <Msg>任意商用のため、重複可能です。ただし、ManageOP上では
        ///プロダクトキーを元にライセンスを管理を行います。
        ///そのため、同じプロダクトキーを入力するとライセンスは合算されますので
        ///ご注意ください。
        ///もう一度プロダクトキーを入力してください。</Msg> のような文字列を検索します。
        /// </summary>
        public static string Msg_Warning_SpecifyAgain {
            get {
                return ResourceManager.GetString("Msg_Warning_SpecifyAgain", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ローカライズされた <Msg>他（上記以外）を選択する場合は、内容物の記載が必要です。</Msg> のような文字列を検索します。
        /// </summary>
        public static string Msg_Warning_SpecifyOther {
            get {
                return ResourceManager.GetString("Msg_Warning_SpecifyOther", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ローカライズされた <Msg>現在よりも未来の時刻を指定して下さい。</Msg> のような文字列を検索します。
        /// </summary>
        public static string Msg_Warning_SpecifyTimeAfterNow {
            get {
                return ResourceManager.GetString("Msg_Warning_SpecifyTimeAfterNow", resourceCulture);
            }
        }
        
        /// <summary>
        ///   <Msg>正常なIPアドレスを</Msg> に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string Msg_Warning_SpecifyValidIP {
            get {
                return ResourceManager.GetString("Msg_Warning_SpecifyValidIP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   <Msg>正常なMACアドレスを</Msg> に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string Msg_Warning_SpecifyValidMAC {
            get {
                return ResourceManager.GetString("Msg_Warning_SpecifyValidMAC", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ローカライズされた <Msg>リストアIPはDHCPアドレスを割り当てるため
        ///空白で登録して下さい。
        ///</Msg> のような文字列を検索します。
        /// </summary>
        public static string Msg_Warning_SpecifyValidRestoreIP {
            get {
                return ResourceManager.GetString("Msg_Warning_SpecifyValidRestoreIP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ローカライズされた <Msg>正常なサブネットマスクを</Msg> のような文字列を検索します。
        /// </summary>
        public static string Msg_Warning_SpecifyValidSubnetMask {
            get {
                return ResourceManager.GetString("Msg_Warning_SpecifyValidSubnetMask", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ローカライズされた <Msg>開始日付は終了日付以前を指定して下さい。</Msg> のような文字列を検索します。
        /// </summary>
        public static string Msg_Warning_StartDayEarlierThanEndDay {
            get {
                return ResourceManager.GetString("Msg_Warning_StartDayEarlierThanEndDay", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ローカライズされた <Msg>管理サーバの設定に不正なパラメータが含まれています。
        ///現在接続している管理サーバから別の管理サーバに
        ///接続し直すか、別のアカウントでログインしてください。</Msg> のような文字列を検索します。
        /// </summary>
        public static string Msg_Warning_SuitLengthInput {
            get {
                return ResourceManager.GetString("Msg_Warning_SuitLengthInput", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ローカライズされた <Msg>指定した文字数が長すぎるため入力できません。</Msg> のような文字列を検索します。
        /// </summary>
        public static string Msg_Warning_SuitLengthInput2 {
            get {
                return ResourceManager.GetString("Msg_Warning_SuitLengthInput2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ローカライズされた <Msg>指定した日時は現在日時より10分後である必要があります。
        ///再度日時を指定して下さい。</Msg> のような文字列を検索します。
        /// </summary>
        public static string Msg_Warning_TimeAfterNowWithMinute {
            get {
                return ResourceManager.GetString("Msg_Warning_TimeAfterNowWithMinute", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ローカライズされた <Msg>UUIDは36バイト以内で入力して下さい。</Msg> のような文字列を検索します。
        /// </summary>
        public static string Msg_Warning_UUIDLength {
            get {
                return ResourceManager.GetString("Msg_Warning_UUIDLength", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ローカライズされた <Msg>ポート番号は、半角数値で 1～65535 の値が入力できます。</Msg> のような文字列を検索します。
        /// </summary>
        public static string Msg_Warning_ValidPortNumber {
            get {
                return ResourceManager.GetString("Msg_Warning_ValidPortNumber", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ローカライズされた 版 のような文字列を検索します。
        /// </summary>
        public static string Symbol_Down {
            get {
                return ResourceManager.GetString("Symbol_Down", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ローカライズされた 並 のような文字列を検索します。
        /// </summary>
        public static string Symbol_UP {
            get {
                return ResourceManager.GetString("Symbol_UP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   クリア に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string Text_Clear {
            get {
                return ResourceManager.GetString("Text_Clear", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ローカライズされた 閉じる のような文字列を検索します。
        /// </summary>
        public static string Text_Close {
            get {
                return ResourceManager.GetString("Text_Close", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ローカライズされた すべて縮める のような文字列を検索します。
        /// </summary>
        public static string Text_CollapseAll {
            get {
                return ResourceManager.GetString("Text_CollapseAll", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ローカライズされた 確認 のような文字列を検索します。
        /// </summary>
        public static string Text_Confirm {
            get {
                return ResourceManager.GetString("Text_Confirm", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ローカライズされた 日時 のような文字列を検索します。
        /// </summary>
        public static string Text_DateTime {
            get {
                return ResourceManager.GetString("Text_DateTime", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ローカライズされた 説明 のような文字列を検索します。
        /// </summary>
        public static string Text_Description {
            get {
                return ResourceManager.GetString("Text_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ローカライズされた ディスク番号 のような文字列を検索します。
        /// </summary>
        public static string Text_DiskNumber {
            get {
                return ResourceManager.GetString("Text_DiskNumber", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ローカライズされた 終了年月日 のような文字列を検索します。
        /// </summary>
        public static string Text_EndDate {
            get {
                return ResourceManager.GetString("Text_EndDate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ローカライズされた 終了月 のような文字列を検索します。
        /// </summary>
        public static string Text_EndMonth {
            get {
                return ResourceManager.GetString("Text_EndMonth", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ローカライズされた エラー のような文字列を検索します。
        /// </summary>
        public static string Text_Error {
            get {
                return ResourceManager.GetString("Text_Error", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ローカライズされた すべて展開する のような文字列を検索します。
        /// </summary>
        public static string Text_ExpandAll {
            get {
                return ResourceManager.GetString("Text_ExpandAll", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ローカライズされた ファイル名 のような文字列を検索します。
        /// </summary>
        public static string Text_FileName {
            get {
                return ResourceManager.GetString("Text_FileName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ローカライズされた 金曜日 のような文字列を検索します。
        /// </summary>
        public static string Text_Friday {
            get {
                return ResourceManager.GetString("Text_Friday", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ローカライズされた 実行 のような文字列を検索します。
        /// </summary>
        public static string Text_Go {
            get {
                return ResourceManager.GetString("Text_Go", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ローカライズされた 情報 のような文字列を検索します。
        /// </summary>
        public static string Text_Info {
            get {
                return ResourceManager.GetString("Text_Info", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ローカライズされた パスワード認証 のような文字列を検索します。
        /// </summary>
        public static string Text_InputPassword {
            get {
                return ResourceManager.GetString("Text_InputPassword", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ローカライズされた ジョブID のような文字列を検索します。
        /// </summary>
        public static string Text_JobID {
            get {
                return ResourceManager.GetString("Text_JobID", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ローカライズされた キーワードが不正です。 のような文字列を検索します。
        /// </summary>
        public static string Text_KeywordError {
            get {
                return ResourceManager.GetString("Text_KeywordError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ローカライズされた 先月 のような文字列を検索します。
        /// </summary>
        public static string Text_LastMonth {
            get {
                return ResourceManager.GetString("Text_LastMonth", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ローカライズされた 去年 のような文字列を検索します。
        /// </summary>
        public static string Text_LastYear {
            get {
                return ResourceManager.GetString("Text_LastYear", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ローカライズされた レベル のような文字列を検索します。
        /// </summary>
        public static string Text_Level {
            get {
                return ResourceManager.GetString("Text_Level", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ローカライズされた 月曜日 のような文字列を検索します。
        /// </summary>
        public static string Text_Monday {
            get {
                return ResourceManager.GetString("Text_Monday", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ローカライズされた 年月 のような文字列を検索します。
        /// </summary>
        public static string Text_Month {
            get {
                return ResourceManager.GetString("Text_Month", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ローカライズされた 来月 のような文字列を検索します。
        /// </summary>
        public static string Text_NextMonth {
            get {
                return ResourceManager.GetString("Text_NextMonth", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ローカライズされた 来年 のような文字列を検索します。
        /// </summary>
        public static string Text_NextYear {
            get {
                return ResourceManager.GetString("Text_NextYear", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ローカライズされた パーティション番号 のような文字列を検索します。
        /// </summary>
        public static string Text_PartitionNumber {
            get {
                return ResourceManager.GetString("Text_PartitionNumber", resourceCulture);
            }
        }
        
        /// <summary>
        ///   <Text_PasswordDlg_Warning>制限されたユーザを登録する際は、</Text_PasswordDlg_Warning> に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string Text_PasswordDlg_Warning {
            get {
                return ResourceManager.GetString("Text_PasswordDlg_Warning", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ローカライズされた 土曜日 のような文字列を検索します。
        /// </summary>
        public static string Text_Saturday {
            get {
                return ResourceManager.GetString("Text_Saturday", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ローカライズされた 開始年月日 のような文字列を検索します。
        /// </summary>
        public static string Text_StartDate {
            get {
                return ResourceManager.GetString("Text_StartDate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ローカライズされた 開始月 のような文字列を検索します。
        /// </summary>
        public static string Text_StartMonth {
            get {
                return ResourceManager.GetString("Text_StartMonth", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ローカライズされた 日曜日 のような文字列を検索します。
        /// </summary>
        public static string Text_Sunday {
            get {
                return ResourceManager.GetString("Text_Sunday", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ローカライズされた 実行対象 のような文字列を検索します。
        /// </summary>
        public static string Text_Target {
            get {
                return ResourceManager.GetString("Text_Target", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ローカライズされた 今月 のような文字列を検索します。
        /// </summary>
        public static string Text_ThisMonth {
            get {
                return ResourceManager.GetString("Text_ThisMonth", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ローカライズされた 木曜日 のような文字列を検索します。
        /// </summary>
        public static string Text_Thursday {
            get {
                return ResourceManager.GetString("Text_Thursday", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ローカライズされた 今日 のような文字列を検索します。
        /// </summary>
        public static string Text_Today {
            get {
                return ResourceManager.GetString("Text_Today", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ローカライズされた 火曜日 のような文字列を検索します。
        /// </summary>
        public static string Text_Tuesday {
            get {
                return ResourceManager.GetString("Text_Tuesday", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ローカライズされた 値（文字列を大文字変換して検索） のような文字列を検索します。
        /// </summary>
        public static string Text_UpperCaseValue {
            get {
                return ResourceManager.GetString("Text_UpperCaseValue", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ローカライズされた ユーザー名 のような文字列を検索します。
        /// </summary>
        public static string Text_User {
            get {
                return ResourceManager.GetString("Text_User", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ローカライズされた 値 のような文字列を検索します。
        /// </summary>
        public static string Text_Value {
            get {
                return ResourceManager.GetString("Text_Value", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ローカライズされた 警告 のような文字列を検索します。
        /// </summary>
        public static string Text_Warning {
            get {
                return ResourceManager.GetString("Text_Warning", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ローカライズされた 水曜日 のような文字列を検索します。
        /// </summary>
        public static string Text_Wednesday {
            get {
                return ResourceManager.GetString("Text_Wednesday", resourceCulture);
            }
        }
    }
}
