/*
 * Declares the account and logon API: listing, adding, changing and deleting accounts, logging
 * users on and off, listing logged-on users and setting the API context from a logged-on user.
 */
using System.Collections.Generic;

using Caltetix.Dpm.Model;
using Caltetix.Dpm.Business;

namespace Caltetix.Dpm
{
    /// <summary>
    /// 認証関連のAPIを提供します。
    /// </summary>
    public interface IAuthOperation
    {
        /// <summary>
        /// 全てのアカウントを取得します。
        /// </summary>
        /// <returns>アカウント情報のリスト</returns>
        IList<IAccountInfo> GetAllAccounts();

        /// <summary>
        /// 新しいアカウントを追加します。
        /// </summary>
        /// <param name="account">追加のアカウント</param>
        void AddAccount(IAccountInfo account);

        /// <summary>
        /// アカウント情報を変更します。
        /// </summary>
        /// <param name="newAccount">新しいアカウント情報</param>
        void UpdateAccount(IAccountInfo newAccount);

        /// <summary>
        /// 指定のアカウントを削除します。
        /// </summary>
        /// <param name="accounts">アカウント名のリスト</param>
        void DeleteAccount(string[] accounts);

        /// <summary>
        /// ユーザ確認と認可します。
        /// </summary>
        /// <param name="user">ユーザ</param>
        /// <param name="password">パスワード</param>
        /// <param name="clientIP">クライアントIPアドレス</param>
        /// <param name="multiLogOn">true:同一ユーザの複数ログインを許可する。 false:許可しない</param>
        /// <param name="accountInfo">認証したアカウント情報</param>
        /// <param name="logOnUserInfo">ログインユーザ情報</param>
        /// <returns>ログインステータス</returns>
        LogOnStatus LogOn(
            string user
            , string password
            , string clientIP
            , bool multiLogOn
            , ref IAccountInfo accountInfo
            , ref ILogOnUserInfo logOnUserInfo);

        /// <summary>
        /// 認可得られたアカウントでDpmAPIを使えるように再設定をします。
        /// </summary>
        /// <param name="accountInfo">アカウント情報</param>
        /// <param name="clientIP">クライアントIPアドレス</param>
        void LogOnAgain(IAccountInfo accountInfo, string clientIP);

        /// <summary>
        /// ログアウトします。
        /// </summary>
        /// <param name="logOnId">ログインID</param>
        void LogOff(string logOnId);

        /// <summary>
        /// ログインユーザのリストを取得します。
        /// </summary>
        /// <returns>ログインユーザ情報のリスト</returns>
        IList<ILogOnUserInfo> GetLogOnUsers();

        /// <summary>
        /// Looks up one account by user name alone.
        /// </summary>
        IAccountInfo GetAccount(string userName);

        /// <summary>
        /// This overload takes the password and a session ID as well as the user name, so the
        /// lookup can depend on credentials and session and not only on the name.
        /// </summary>
        IAccountInfo GetAccount(string userName, string userPwd, string sessionID);

        /// <summary>
        /// アカウント情報を変更します。
        /// </summary>
        /// <param name="newAccount">新しいアカウント情報</param>
        void UpdatePassword(IAccountInfo newAccount);

        /// <summary>
        /// Returns the name of the built-in user as a plain string.
        /// </summary>
        string GetBuiltinUserName();

        /// <summary>
        /// Takes a logged-on user record, the same ILogOnUserInfo type that LogOn fills through its
        /// ref parameter, and applies it as the API's context.
        /// </summary>
        void SetApiContext(ILogOnUserInfo logOnUserInfo);
    }
}
