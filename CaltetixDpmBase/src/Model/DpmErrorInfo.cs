/*
 * Defines the web error codes, a serializable error record stamped with its UTC creation time, and
 * a lookup that turns a code into a localized message. A code's decimal text is the key into the
 * ErrorMessages resources, so each code needs an entry named by that number. For example,
 * ERR_SOCKET is 7800 + 95 = 7895 and is read from resource "7895". A key with no entry yields null
 * from the resource manager.
 */
using System;
using System.Text;
using System.Resources;
using System.Reflection;
using System.Globalization;

namespace Caltetix.Dpm.Model
{
    /// <summary>
    /// Webサーバエラーコード定義
    /// </summary>
    public sealed class DpmWebErrorCode
    {
        /// <summary>
        /// The private constructor blocks instances, since the class only holds constants.
        /// </summary>
        private DpmWebErrorCode() { }

        public const int None = 0;
        /// <summary>
        /// Most codes are offsets from this base, so changing it shifts every derived code and
        /// breaks their match with the resource keys.
        /// </summary>
        private const int ERR_BASE					= 7800;				///<基底
        public const int ERR_INVALIDCSVFILE		= (ERR_BASE + 30);			///<答え でない　 //マニフェスト登録(マニフェスト) マニフェスト登録(ユーザ) マニフェスト登録(証明書) ライセンス配布
        public const int ERR_CSV_FILENOTFOUND		= (ERR_BASE + 31);			///<答え でない　 //マニフェスト登録(マニフェスト) マニフェスト登録(ユーザ) マニフェスト登録(証明書) ライセンス配布
        public const int ERR_INVALIDCOLCOUNT		= (ERR_BASE + 34);			///<答え でない　 //マニフェスト登録(マニフェスト) マニフェスト登録(ユーザ) マニフェスト登録(証明書) ライセンス配布
        public const int ERR_FAILEDMAKESCENARIO	= (ERR_BASE + 61);			///<答え 指定したシナリオで実行できませんでした。（シナリオの定義に誤りがあります）
        public const int ERR_SERVERAPI_101        = (ERR_BASE + 62);          ///<答え 認証情報の解読に失敗しました。認証タグ処理ライブラリを確認願います。
        public const int ERR_SERVERAPI_102        = (ERR_BASE + 63);          ///<答え 認証情報が不正です。
        public const int ERR_READSTR_NOT_ENOUGH   = (ERR_BASE + 64);          ///<答え テンプレートのタグ数が合っていません。    eMail通知 マニフェスト配布(スマート配布)  フィルタ設定（スマート配布)
        public const int ERR_ACCOUNT_AUTHORITY    = (ERR_BASE + 78);          ///<答え 自分の権限レベル以下のユーザアカウント設定を更新できません    アカウント詳細設定
        public const int ERR_EXISTENCE_IN_ACCOUNT = (ERR_BASE + 79);          ///<答え アカウントが存在していません。            アカウント詳細設定
        public const int ERR_CHK_GET_UPDATEPRIVILEGE      = (ERR_BASE+81);    ///<答え 制限しました。 詳細情報の更新
        public const int ERR_COMMON = (ERR_BASE + 90);                        ///< === 共通エラー =====================
        public const int ERR_GET_OBJECTINFO = (ERR_BASE + 91);                        ///<答え このマニフェストには制限されている操作が実行されました
        public const int ERR_WEBSERVER_CONFIGURATION = (ERR_BASE + 92);                        ///<答え Webサーバ設定に問題があったため、操作に失敗しました。
        public const int ERR_SOCKET = (ERR_BASE + 95);                        ///<ソケット操作に失敗しました。
        public const int ERR_INVALIDPARAMETER = (ERR_BASE + 96);                        ///<不正なパラメータでした。
        public const int ERR_INVALIDOPERATION = (ERR_BASE + 98);              ///<無効な操作です。
        public const int ERR_INVALIDCOMMAND = (ERR_BASE + 101);                       ///<指定された命令は実行できない状態です。
        public const int ERR_DATALOST = (ERR_BASE + 102);                       ///<データがありません。
        public const int ERR_USER_DELETED = (ERR_BASE + 103);                               //ユーザ情報取得
        public const int ERR_USERFILE_READ = (ERR_BASE + 104);                              //ユーザ情報取得
        public const int ERR_USERFILE_WRITE = (ERR_BASE + 105);                     //ユーザ情報保存
        public const int ERR_PROTOCOL_MESSAGES = ( ERR_BASE + 106 );                        ///答え 内部処理エラー
        public const int ERR_NOAUTHORITY = ( ERR_BASE + 107 );                              ///答え 操作する権限がない状態です
        public const int ERR_TRIALPERIODPASSED = ( ERR_BASE + 108 );                        ///答え 試用版！製品の有効期限が４５日を経過しています。
        public const int ERR_INCORRECTPW = ( ERR_BASE + 109 );                              ///答え パスワードが違っています。
        public const int ERR_NORIGHTLOGON = ( ERR_BASE + 110 );                             ///答え ログオンしてください。
        /// <summary>
        /// This code is absolute rather than an offset from the base, so it matches resource key
        /// "110" instead of one in the 7800 range.
        /// </summary>
        public const int ERR_NOLICENSE = (110);                                       ///答え ライセンスが未登録です。
    }


    /// <summary>
    /// エラー情報
    /// </summary>
    [Serializable]
    public class ErrorInfo
    {
        /// <summary>
        /// Both defaults are zero; the two-argument constructor fills DetailCode from
        /// DefaultDetailCode.
        /// </summary>
        public const int  DefaultErrorCode = 0;
        public const int  DefaultDetailCode = 0;

        /// <summary>
        /// エラー発生時刻
        /// </summary>
        private DateTime date;

        /// <summary>
        /// エラーの詳細コード
        /// </summary>
        private int detailCode;

        /// <summary>
        /// 発生したエラーのエラーコード
        /// </summary>
        private int errorCode;

        /// <summary>
        /// エラーメッセージ
        /// </summary>
        private string message;

        /// <summary>
        /// ヒント用文字列（ライセンス画面からセットしたい文字列があるのであえて定義）
        /// </summary>
        private string hint;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="errCode"></param>
        /// <param name="detailCode"></param>
        /// <param name="message"></param>
        public ErrorInfo(int errCode, int detailCode, string message)
        {
            // Hint always starts empty and Date is taken in UTC at construction, so callers set
            // Hint afterwards when they need it.
            ErrorCode = errCode;
            DetailCode = detailCode;
            Message = message;
            Hint = string.Empty;
            Date = System.DateTime.UtcNow;
        }

        /// <summary>
        /// Passes DefaultDetailCode, so DetailCode ends up as 0.
        /// </summary>
        public ErrorInfo(int errCode, string message)
            : this(errCode, ErrorInfo.DefaultDetailCode, message)
        {
        }

        /// <summary>
        /// All five properties are plain fields with no validation, so any value, including a null
        /// message, is stored as given and Date can be overwritten.
        /// </summary>
        public DateTime Date 
        {
            get { return date; }
            set { date = value; }
        }

        public int DetailCode 
        {
            get { return detailCode; }
            set { detailCode = value; }
        }

        public int ErrorCode
        {
            get { return errorCode; }
            set { errorCode = value; }
        }

        public string  Message
        {
            get { return message; }
            set { message = value; }
        }

        public string Hint
        {
            get { return hint; }
            set { hint = value; }
        }

    }

    /// <summary>
    /// エラーメッセージ
    /// </summary>
    public sealed class ErrorMessage
    {
        /// <summary>
        /// Only static members exist, and the private constructor blocks instances.
        /// </summary>
        private ErrorMessage() { }

        /// <summary>
        /// エラーメッセージをリソースマネージャーを経由して取得する。
        /// </summary>
        private static ResourceManager ResMng;

        /// <summary>
        /// エラーコードに関するエラーメッセージを取得する。
        /// </summary>
        /// <param name="ErrorCode">次項から検索するエラー</param>
        /// <returns>取得したメッセージ</returns>
        public static string GetErrorMessage(int ErrorCode)
        {
            // The code's decimal text becomes the resource key; for example, ERR_INCORRECTPW is
            // 7800 + 109 = 7909 and is read from resource "7909".
            return GetErrorMessage(ErrorCode.ToString());
        }

        public static string GetErrorMessage(int ErrorCode, CultureInfo culture)
        {
            // Does the same lookup, but with the given culture instead of the thread's current UI
            // culture.
            return GetErrorMessage(ErrorCode.ToString(), culture);
        }

        /// <summary>
        /// リソースキーに関するエラーメッセージを取得する。
        /// </summary>
        /// <param name="resourceKey">次項から検索するリソースキー</param>
        /// <returns>取得したメッセージ</returns>
        public static string GetErrorMessage(string resourceKey)
        {
            string message = string.Empty;
            // The resource manager is created on first use and then reused. Its base name comes
            // from the generated ErrorMessages class in this assembly.
            if (ResMng == null)
            {
                ResMng = new ResourceManager(typeof(ErrorMessages).FullName, typeof(ErrorMessage).Assembly);
            }
            // Without a culture, GetString uses the current thread's UI culture with fallback to
            // the neutral resources, and an unknown key returns null.
            message = ResMng.GetString(resourceKey);
            return message;
        }

        public static string GetErrorMessage(string resourceKey, CultureInfo culture)
        {
            string message = string.Empty;
            if (ResMng == null)
            {
                ResMng = new ResourceManager(typeof(ErrorMessages).FullName, typeof(ErrorMessage).Assembly);
            }
            // A null culture here behaves like the culture-less overload and uses the current UI
            // culture.
            message = ResMng.GetString(resourceKey, culture);
            return message;
        }
    }

}
