/*
 * Holds one console login account: its ID, password, display name, authority level, description,
 * and two flags that mark built-in and LDAP accounts. Every member is a plain field behind a
 * pass-through property, and nothing checks or changes a value on the way in or out. The type is
 * marked Serializable, so runtime serialization carries all seven fields, including the password.
 */
using System;

namespace Caltetix.Dpm.Model
{
    /// <summary>
    /// アカウント情報
    /// </summary>
    [Serializable]
    public class AccountInfo : IAccountInfo
    {
        /// <summary>
        /// ユーザID
        /// </summary>
        private string id;
        /// <summary>
        /// パスワード
        /// </summary>
        private string password;
        /// <summary>
        /// ユーザ名
        /// </summary>
        private string userName;
        /// <summary>
        /// 権限情報
        /// </summary>
        private Authoritykind authority;
        /// <summary>
        /// 作成者
        /// </summary>
        private string description;
        /// <summary>
        /// ピルトインユーザー
        /// </summary>
        private bool isBuiltinUser;
        /// <summary>
        /// LDAPユーザ
        /// </summary>
        private bool isldap;

        /// <summary>
        /// 管理コンソールログインユーザ保存インスタンスの生成
        /// </summary>
        public AccountInfo()
        {
            // Every string starts as an empty string rather than null, so ID, Password, UserName
            // and Description can be read without a null check until a setter assigns null.
            id = "";
            password = "";
            userName = "";
            // A new account has ReadOnly authority until a caller sets Authority.
            authority = Authoritykind.ReadOnly;
            description = "";
            // Both flags start false, so a fresh account counts as neither built-in nor LDAP.
            isBuiltinUser = false;
            isldap = false;
        }

        /// <summary>
        /// ユーザIDプロパティ
        /// </summary>
        public string ID
        {
            get { return id; }
            set { id = value; }
        }

        /// <summary>
        /// パスワードプロパティ
        /// </summary>
        public string Password
        {
            get { return password; }
            set { password = value; }
        }

        /// <summary>
        /// ユーザ名プロパティ
        /// </summary>
        public string UserName
        {
            get { return userName; }
            set { userName = value; }
        }

        /// <summary>
        /// 権限情報プロパティ
        /// </summary>
        public Authoritykind Authority
        {
            get { return authority; }
            set { authority = value; }
        }

        /// <summary>
        /// 作成者プロパティ
        /// </summary>
        public string Description
        {
            get { return description; }
            set { description = value; }
        }

        /// <summary>
        /// ピルトインユーザー
        /// </summary>
        public bool IsBuiltinUser
        {
            get { return isBuiltinUser; }
            set { isBuiltinUser = value; }
        }

        /// <summary>
        /// LDAPユーザ
        /// </summary>
        public bool IsLdap
        {
            get { return isldap; }
            set { isldap = value; }
        }
    }
}
