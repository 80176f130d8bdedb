/*
 * Pairs a password with its salt. The constructor fixes both and the setters are private, so an
 * instance never changes afterward. Note that the constructor takes the salt first and the
 * password second.
 */
namespace Caltetix.Dpm.Model
{
    /// <summary>
    /// パスワード及びソルト
    /// </summary>
    public class PasswordStruct
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="salt">ソルト</param>
        /// <param name="pw">パスワード</param>
        public PasswordStruct(string salt, string pw)
        {
            this.Pw = pw;
            this.Salt = salt;
        }

        /// <summary>
        /// パスワード
        /// </summary>
        public string Pw { get; private  set; }

        /// <summary>
        /// ソルト
        /// </summary>
        public string Salt { get; private set; }

    }
}
