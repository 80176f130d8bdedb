/*
 * Defines the internal error codes raised by the web console and its service as integer constants,
 * most computed as an offset from a private base of 7800. Each code's decimal text doubles as the
 * key of its localized message, so 7830 is looked up as "7830" by ErrorMessage and
 * InternalOperationException. The license error code is the bare value 110 rather than a base
 * offset, and its message key is "110". The offsets leave gaps, so a new code must take an offset
 * no other constant uses, and its message must be added under the matching key.
 */
namespace Caltetix.Dpm.Model
{
    /// <summary>
    /// <c>DpmWeb</c>/<c>WindowsService</c> 内部で発生する内部エラーコードの定義です。
    /// </summary>
    public sealed class DpmWebErrorCode
    {
        /// <summary>
        /// The private constructor keeps the class a pure holder of constants; nothing outside it
        /// can create an instance.
        /// </summary>
        private DpmWebErrorCode() { }
        /// <summary>
        /// Zero means no error and equals ErrorInfo.DefaultErrorCode, which OperationException
        /// stores when it is built from a message alone, so such an exception reports a code that
        /// cannot be told apart from this value.
        /// </summary>
        public const int None = 0;

        /// <summary>
        /// Changing this base would shift every derived code at once, and each shifted number would
        /// then miss its message, because messages are keyed by the final decimal value; for
        /// example ERR_COMMON is 7800 + 90 = 7890 and resolves through key "7890". The public
        /// constants are compiled into the assemblies that use them, so those callers keep the old
        /// numbers until they are rebuilt.
        /// </summary>
        private const int ERR_BASE = 7800;
        #region Error Define
        /// <summary>
        /// UserAdmin-CSVファイルが違う時のエラー
        /// </summary>
        public const int ERR_INVALIDCSVFILE = ERR_BASE + 30;
        /// <summary>
        /// ファイル存在しない
        /// </summary>
        public const int ERR_CSV_FILENOTFOUND = ERR_BASE + 31;
        /// <summary>
        /// 引数CSVカウントが違う
        /// </summary>
        public const int ERR_INVALIDCOLCOUNT = ERR_BASE + 34;
        /// <summary>
        /// USX/エクセルファイル入出力エラー
        /// </summary>
        public const int ERR_FAILEDMAKESCENARIO = ERR_BASE + 61;
        /// <summary>
        /// シナリオ無いのエラー
        /// </summary> 
        public const int ERR_SERVERAPI_101 = ERR_BASE + 62;
        /// <summary>
        /// パラメータエラー
        /// </summary>
        public const int ERR_SERVERAPI_102 = ERR_BASE + 63;
        /// <summary>
        /// 読むの文字数足りない
        /// </summary>
        public const int ERR_READSTR_NOT_ENOUGH = ERR_BASE + 64;
        /// <summary>
        /// 業務サーバ接続エラー
        /// </summary>
        public const int ERR_ACCOUNT_LDAP = ERR_BASE + 65;

        /// <summary>
        /// Evaluates to 7866, directly after ERR_ACCOUNT_LDAP at 7865; like every code here it is
        /// only a number, so the text a user sees comes entirely from the resource entry "7866".
        /// </summary>
        public const int ERR_LDAPSERVER_CON = ERR_BASE + 66;
        /// <summary>
        /// スクリプト作成権限なし
        /// </summary>
        public const int ERR_ACCOUNT_AUTHORITY = ERR_BASE + 78;

        /// <summary>
        /// アカウント登録='既に存在しているアカウント'のエラー
        /// </summary>
        public const int ERR_EXISTENCE_IN_ACCOUNT = ERR_BASE + 79;

        /// <summary>
        /// 権限変更ユーザー登録='「ユーザー権限の取り初期化」ファイル取得エラー'
        /// </summary>
        public const int ERR_CHK_GET_UPDATEPRIVILEGE = ERR_BASE + 81;

        /// <summary>
        /// 共通エラー
        /// </summary>
        public const int ERR_COMMON = ERR_BASE + 90;
        /// <summary>
        /// Is受ける失敗
        /// </summary>
        public const int ERR_GET_OBJECTINFO = ERR_BASE + 91;
        /// <summary>
        /// Web Services Webサーバ設定ファイルアクセスに失敗したエラー 
        /// </summary>
        public const int ERR_WEBSERVER_CONFIGURATION = ERR_BASE + 92;
        /// <summary>
        /// DPMWindowsのソケットの読み書きエラー
        /// </summary>
        public const int ERR_SOCKET = ERR_BASE + 95;
        /// <summary>
        /// APIパラメータチェック
        /// </summary>
        public const int ERR_INVALIDPARAMETER = ERR_BASE + 96;
        /// <summary>
        /// APIシーケンスチェック
        /// </summary>
        public const int ERR_INVALIDOPERATION = ERR_BASE + 98;
        /// <summary>
        /// 無効なシーケンスエラー
        /// </summary>
        public const int ERR_INVALIDCOMMAND = ERR_BASE + 101;
        /// <summary>
        /// データ到着エラー
        /// </summary>
        public const int ERR_DATALOST = ERR_BASE + 102;
        /// <summary>
        /// ユーザーが削除されている
        /// </summary>
        public const int ERR_USER_DELETED = ERR_BASE + 103;
        /// <summary>
        /// ユーザーファイル読み込みエラー
        /// </summary>
        public const int ERR_USERFILE_READ = ERR_BASE + 104;
        /// <summary>
        /// ユーザーファイル書き込みエラー
        /// </summary>
        public const int ERR_USERFILE_WRITE = ERR_BASE + 105;
        /// <summary>
        /// APIシーケンスエラー
        /// </summary>
        public const int ERR_PROTOCOL_MESSAGES = ERR_BASE + 106;
        /// <summary>
        /// 権限なしエラー
        /// </summary>
        public const int ERR_NOAUTHORITY = ERR_BASE + 107;
        /// <summary>
        /// 件期限が切れているエラー
        /// </summary>
        public const int ERR_TRIALPERIODPASSED = ERR_BASE + 108;
        /// <summary>
        /// パスワード一致ではないエラー
        /// </summary>
        public const int ERR_INCORRECTPW = ERR_BASE + 109;
        /// <summary>
        /// ログイン権限がない
        /// </summary>
        public const int ERR_NORIGHTLOGON = ERR_BASE + 110;

        /// <summary>
        /// 標準構成=空であること
        /// </summary>
        public const int ERR_SCENARIO_HW_EMPTY = ERR_BASE + 113;
        /// <summary>
        /// 論理ディスク構成 ⇒論理ディスクのイメージファイル、実在の確認ファイル(標準構成)
        /// </summary>
        public const int ERR_SCENARIO_HW_IMAGEFILE_NOTEXIST = ERR_BASE + 114;

        /// <summary>
        /// ターゲットOS識別情報／OSバージョン => アクセス権ないと通常リターンする(標準構成)
        /// </summary>
        public const int ERR_SCENARIO_OS_NAME_NOTEXIST = ERR_BASE + 115;

        /// <summary>
        /// OS固有情報ファイル => パスにアクセス権ないと通常リターンする(標準構成)
        /// </summary>
        public const int ERR_SCENARIO_OS_PARAFILE_NOTEXIST = ERR_BASE + 116;

        /// <summary>
        /// PK配付ファイル-シェルスクリプトー 有無(インストール)
        /// </summary>
        public const int ERR_SCENARIO_PK_SHL_NOTEXIST = ERR_BASE + 118;

        /// <summary>
        /// PK配付ファイル-実行モジュールー 有無 (インストール)
        /// </summary>
        public const int ERR_SCENARIO_PK_APP_NOTEXIST = ERR_BASE + 119;

        /// <summary>
        /// 非対応のイメージファイル(リストア)
        /// </summary>
        public const int ERR_SCENARIO_BKRS_INVALIDIMAGEFILE = ERR_BASE + 120;

        /// <summary>
        /// Evaluates to 7921, one above ERR_SCENARIO_BKRS_INVALIDIMAGEFILE at 7920, and its message
        /// resolves through key "7921".
        /// </summary>
        public const int ERR_PASSWORD_INVALID = ERR_BASE + 121;
        /// <summary>
        /// ライセンスキー不正文字列によるデコード（Base64）失敗（入力チェックでハジき出す時）
        /// </summary>
        public const int ERR_LICENSEKEY_INVALID = ERR_BASE + 122;
        /// <summary>
        ///クライアントのバージョンが古くて実行出来ない
        /// </summary>
        public const int ERR_LICENSE_INVALIDVERSION = ERR_BASE + 123;
        /// <summary>
        /// 標準構成のSoucurceとTargetと同じ時
        /// </summary>
        public const int ERR_SCENARIO_HW_IMAGEFILE_SAME = ERR_BASE + 124;
        /// <summary>
        /// PK配付ファイル-実行モジュールー 同じ時(インストール)
        /// </summary>
        public const int ERR_SCENARIO_PK_APP_SAME = ERR_BASE + 125;
        /// <summary>
        /// ERR_SCENARIO_PK_SHL_SAME 
        /// </summary>
        public const int ERR_SCENARIO_PK_SHL_SAME = ERR_BASE + 126;
        /// <summary>
        /// ERR_SCENARIO_RS_FULLSECTOR
        /// </summary>
        public const int ERR_SCENARIO_RS_FULLSECTOR = ERR_BASE + 127;
        /// <summary>
        /// ERR_SCENARIO_BK_IMAGELENGTH
        /// </summary>
        public const int ERR_SCENARIO_BK_IMAGELENGTH = ERR_BASE + 128;
        /// <summary>
        /// ERR_SCENARIO_RS_IMAGELENGTH
        /// </summary>
        public const int ERR_SCENARIO_RS_IMAGELENGTH = ERR_BASE + 129;
        /// <summary>
        /// ERR_SCENARIO_DEL_ERROR
        /// </summary>
        public const int ERR_SCENARIO_DEL_ERROR = ERR_BASE + 130;
        /// <summary>
        /// ERR_PARAMETMER_ERROR
        /// </summary>
        public const int ERR_PARAMETMER_ERROR = ERR_BASE + 131;

        /// <summary>
        /// ERR_SCENARIO_DEL_HW_ERROR
        /// </summary>
        public const int ERR_SCENARIO_DEL_HW_ERROR = ERR_BASE + 132;
        /// <summary>
        /// ERR_FILEUPLOAD_SIZE_ERROR
        /// </summary>
        public const int ERR_FILEUPLOAD_SIZE_ERROR = ERR_BASE + 133;
        /// <summary>
        /// ERR_FILEUPLOAD_EXISTED_ERROR
        /// </summary>
        public const int ERR_FILEUPLOAD_EXISTED_ERROR = ERR_BASE + 134;
        /// <summary>
        /// ERR_FILEUPLOAD_FILENOTFOUND_ERROR
        /// </summary>
        public const int ERR_FILEUPLOAD_FILENOTFOUND_ERROR = ERR_BASE + 135;
        /// <summary>
        /// ERR_FILEERROR_ERROR
        /// </summary>
        public const int ERR_FILEERROR_ERROR = ERR_BASE + 136;
        /// <summary>
        /// ERR_DISKFORMAT_ERROR
        /// </summary>
        public const int ERR_DISKFORMAT_ERROR = ERR_BASE + 137;
        /// <summary>
        /// ERR_PARTITIONCOUNT_ERROR
        /// </summary>
        public const int ERR_PARTITIONCOUNT_ERROR = ERR_BASE + 138;
        /// <summary>
        /// ERR_PARTITIONFROMAT_ERROR
        /// </summary>
        public const int ERR_PARTITIONFROMAT_ERROR = ERR_BASE + 139;
        /// <summary>
        /// ERR_PARTITIONNUMBER_ERROR
        /// </summary>
        public const int ERR_PARTITIONNUMBER_ERROR = ERR_BASE + 140;
        /// <summary>
        /// ERR_MULTIiPARTITION_ERROR
        /// </summary>
        public const int ERR_MULTIiPARTITION_ERROR = ERR_BASE + 141;
        /// <summary>
        /// ERR_DISKNUMBER_ERROR
        /// </summary>
        public const int ERR_DISKNUMBER_ERROR = ERR_BASE + 142;

        /// <summary>
        /// ERR_EXECUTEFILELENGTH_ERROR
        /// </summary>
        public const int ERR_EXECUTEFILELENGTH_ERROR = ERR_BASE + 144;
        /// <summary>
        /// ERR_PARAMETMERLENGTH_ERROR
        /// </summary>
        public const int ERR_PARAMETMERLENGTH_ERROR = ERR_BASE + 145;
        /// <summary>
        /// ERR_ZIPFILEERROR_ERROR
        /// </summary>
        public const int ERR_ZIPFILEERROR_ERROR = ERR_BASE + 146;
        /// <summary>
        /// ERR_EXECUTEFILE_INVALID
        /// </summary>
        public const int ERR_EXECUTEFILE_INVALID = ERR_BASE + 147;

        /// <summary>
        /// ライセンス未登録(許容接続台数0台)
        /// </summary>
        public const int ERR_NOLICENSE = 110;

        #endregion //Error Define
    }
}
