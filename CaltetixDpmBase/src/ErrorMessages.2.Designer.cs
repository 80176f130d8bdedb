namespace Caltetix.Dpm {
    /// <summary>
    ///   ローカライズされた文字列等を検索するための、厳密に型指定されたリソース クラスです。
    /// </summary>
    // このクラスは StronglyTypedResourceBuilder クラスが ResGen
    // または Visual Studio のようなツールを使用して自動生成されました。
    // メンバーを追加または削除するには、.ResX ファイルを編集して、/str オプションと共に
    // ResGen を実行し直すか、または VS プロジェクトをビルドし直します。
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class ErrorMessages {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal ErrorMessages() {
        }
        
        /// <summary>
        ///   このクラスで使用されているキャッシュされた ResourceManager インスタンスを返します。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if ((object.ReferenceEquals(resourceMan, null))) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Caltetix.Dpm.ErrorMessages", typeof(ErrorMessages).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   現在のスレッドの CurrentUICulture プロパティをオーバーライドします。
        ///   すべてのリソース ルックアップは、このストロングタイプのリソース クラスを使用して、
        ///   この CurrentUICulture プロパティをオーバーライドします。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   ライセンスが未登録の検索
        /// </summary>
        internal static string _110 {
            get {
                return ResourceManager.GetString("110", resourceCulture);
            }
        }
        
        /// <summary>
        ///   CSVフォーマットが不正です。ファイル形式に誤りがあります。 の類似の文字列を検索します。
        /// </summary>
        internal static string _7830 {
            get {
                return ResourceManager.GetString("7830", resourceCulture);
            }
        }
        
        /// <summary>
        ///   CSVファイルが見つかりません。CSVファイルの名称、パスを確認して下さい。 の類似の文字列を検索します。
        /// </summary>
        internal static string _7831 {
            get {
                return ResourceManager.GetString("7831", resourceCulture);
            }
        }
        
        /// <summary>
        ///   インポートする情報に不当な列数があります。 の類似の文字列を検索します。
        /// </summary>
        internal static string _7834 {
            get {
                return ResourceManager.GetString("7834", resourceCulture);
            }
        }
        
        /// <summary>
        ///   指定したシナリオで実行できませんでした。（シナリオの定義に誤りがあります） の類似の文字列を検索します。
        /// </summary>
        internal static string _7861 {
            get {
                return ResourceManager.GetString("7861", resourceCulture);
            }
        }
        
        /// <summary>
        ///   認証情報の解読に失敗しました。認証タグ処理ライブラリを確認願います。 の類似の文字列を検索します。
        /// </summary>
        internal static string _7862 {
            get {
                return ResourceManager.GetString("7862", resourceCulture);
            }
        }
        
        /// <summary>
        ///   認証情報が不正です。指定した認証情報とOSが保持している認証情報が一致していません。 の類似の文字列を検索します。
        /// </summary>
        internal static string _7863 {
            get {
                return ResourceManager.GetString("7863", resourceCulture);
            }
        }
        
        /// <summary>
        ///   入力文字列に又は読み取られた文字列に今後の処理を行うだけの文字が指定、入力されていません。 の類似の文字列を検索します。
        /// </summary>
        internal static string _7864 {
            get {
                return ResourceManager.GetString("7864", resourceCulture);
            }
        }
        
        /// <summary>
        ///   自分の権限レベル以下のユーザアカウント設定を更新できません。 の類似の文字列を検索します。
        /// </summary>
        internal static string _7878 {
            get {
                return ResourceManager.GetString("7878", resourceCulture);
            }
        }
        
        /// <summary>
        ///   アカウントが存在していません。 の類似の文字列を検索します。
        /// </summary>
        internal static string _7879 {
            get {
                return ResourceManager.GetString("7879", resourceCulture);
            }
        }
        
        /// <summary>
        ///   このユーザは権限制限されています。 の類似の文字列を検索します。
        /// </summary>
        internal static string _7881 {
            get {
                return ResourceManager.GetString("7881", resourceCulture);
            }
        }
        
        /// <summary>
        ///   内部処理エラーが発生しました。アプリケーションログを確認して下さい。 の類似の文字列を検索します。
        /// </summary>
        internal static string _7890 {
            get {
                return ResourceManager.GetString("7890", resourceCulture);
            }
        }
        
        /// <summary>
        ///   マニフェストに指定されている操作が制限されています。 の類似の文字列を検索します。
        /// </summary>
        internal static string _7891 {
            get {
                return ResourceManager.GetString("7891", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Webサーバ環境設定に誤りがある為、正常に動作しません。 の類似の文字列を検索します。
        /// </summary>
        internal static string _7892 {
            get {
                return ResourceManager.GetString("7892", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ソケット操作に失敗しました。 の類似の文字列を検索します。
        /// </summary>
        internal static string _7895 {
            get {
                return ResourceManager.GetString("7895", resourceCulture);
            }
        }
        
        /// <summary>
        ///   不正なパラメーターを検出しました の類似の文字列を検索します。
        /// </summary>
        internal static string _7896 {
            get {
                return ResourceManager.GetString("7896", resourceCulture);
            }
        }
        
        /// <summary>
        ///   指定された操作はサポートされていません。 の類似の文字列を検索します。
        /// </summary>
        internal static string _7898 {
            get {
                return ResourceManager.GetString("7898", resourceCulture);
            }
        }
        
        /// <summary>
        ///   指定された命令は実行できません。 の類似の文字列を検索します。
        /// </summary>
        internal static string _7901 {
            get {
                return ResourceManager.GetString("7901", resourceCulture);
            }
        }
        
        /// <summary>
        ///   指定されたデータが見つかりませんでした。 の類似の文字列を検索します。
        /// </summary>
        internal static string _7902 {
            get {
                return ResourceManager.GetString("7902", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ユーザ削除に失敗しました。 の類似の文字列を検索します。
        /// </summary>
        internal static string _7903 {
            get {
                return ResourceManager.GetString("7903", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ユーザ情報取得に失敗しました。 の類似の文字列を検索します。
        /// </summary>
        internal static string _7904 {
            get {
                return ResourceManager.GetString("7904", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ユーザ情報保存に失敗しました。 の類似の文字列を検索します。
        /// </summary>
        internal static string _7905 {
            get {
                return ResourceManager.GetString("7905", resourceCulture);
            }
        }
        
        /// <summary>
        ///   内部処理エラーが発生しました。アプリケーションログを確認して下さい。 の類似の文字列を検索します。
        /// </summary>
        internal static string _7906 {
            get {
                return ResourceManager.GetString("7906", resourceCulture);
            }
        }
        
        /// <summary>
        ///   この操作を実行する権限がありません。 の類似の文字列を検索します。
        /// </summary>
        internal static string _7907 {
            get {
                return ResourceManager.GetString("7907", resourceCulture);
            }
        }
        
        /// <summary>
        ///   試用版！製品の有効期限が４５日を経過しています。 の類似の文字列を検索します。
        /// </summary>
        internal static string _7908 {
            get {
                return ResourceManager.GetString("7908", resourceCulture);
            }
        }
        
        /// <summary>
        ///   パスワードが違っています。 の類似の文字列を検索します。
        /// </summary>
        internal static string _7909 {
            get {
                return ResourceManager.GetString("7909", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ログオンしてください。 の類似の文字列を検索します。
        /// </summary>
        internal static string _7910 {
            get {
                return ResourceManager.GetString("7910", resourceCulture);
            }
        }
    }
}
