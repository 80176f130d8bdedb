/*
 * Accounts and log-ons of the console users for DpmWebService. The accounts are kept in the user
 * DB file named by DpmRepository.UserDbFilePath and cached in DataManager.Data.Account under the
 * user name; every change is written back to the file at once. The log-ons are kept in
 * DataManager.Data.LogOnUser under the session ID; the web console's LDAP log-on (through
 * DpmLdapManager) keeps its log-ons there too, so they are listed and logged off here as well.
 * Passwords are kept and compared as given, as the callers compare them.
 *
 * The user DB file:
 *
 *     <UserDb>
 *       <Account>
 *         <ID>…</ID> <UserName>…</UserName> <Password>…</Password>
 *         <Authority>Authoritykind name or number (written as number)</Authority> <Description>…</Description>
 *         <IsBuiltinUser>true|false</IsBuiltinUser> <IsLdap>true|false</IsLdap>
 *       </Account>
 *     </UserDb>
 *
 * The file that ships holds the builtin account (IsBuiltinUser true).
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Linq;
using Caltetix.Dpm.Business;
using Caltetix.Dpm.Model;

namespace Caltetix.Dpm
{
    /// <summary>
    /// アカウントとログインを管理します。
    /// </summary>
    internal class AuthManager
    {
        private const string ROOT = "UserDb";
        private const string ACCOUNT = "Account";

        /// <summary>
        /// Every read and write of DataManager.Data.Account and DataManager.Data.LogOnUser in this
        /// class happens under this lock, except in Find and AddLogOnUser, which expect their
        /// callers to hold it.
        /// </summary>
        private readonly object _lockObj = new object();

        private readonly string _userDbFilePath;

        /// <summary>
        /// ユーザDBファイルからアカウントを読み込みます。
        /// </summary>
        public AuthManager()
        {
            // The path is read once here, so DpmAPIManager.Configuration must already be set. Load
            // runs in the constructor, so an unreadable file makes construction fail with the read
            // error.
            _userDbFilePath = DpmAPIManager.Configuration.UserDbFilePath;
            Load();
        }

        /// <summary>
        /// 組み込みアカウント名 (ユーザDBで IsBuiltinUser のアカウント)
        /// </summary>
        public string BUILTINUSER
        {
            get
            {
                lock (_lockObj)
                {
                    // The first builtin account the enumeration yields wins; with none, the
                    // property is null.
                    foreach (IAccountInfo account in DataManager.Data.Account.Values)
                    {
                        if (account.IsBuiltinUser)
                        {
                            return account.UserName;
                        }
                    }
                    return null;
                }
            }
        }

        public IList<IAccountInfo> GetAllAccounts()
        {
            lock (_lockObj)
            {
                IList<IAccountInfo> accounts = new List<IAccountInfo>();
                foreach (IAccountInfo account in DataManager.Data.Account.Values)
                {
                    // Callers get copies, so changing a returned account leaves the cache and the
                    // file as they are until UpdateAccount is called.
                    accounts.Add(Copy(account));
                }
                return accounts;
            }
        }

        /// <summary>
        /// ユーザ名で検索します。無い場合null。
        /// </summary>
        public IAccountInfo GetAccount(string userName)
        {
            lock (_lockObj)
            {
                IAccountInfo account = Find(userName);
                return account == null ? null : Copy(account);
            }
        }

        public void AddAccount(IAccountInfo account)
        {
            lock (_lockObj)
            {
                // The user name is the dictionary key, so a second account with the same name is
                // refused before anything changes.
                if (Find(account.UserName) != null)
                {
                    throw new InternalOperationException(DpmWebErrorCode.ERR_EXISTENCE_IN_ACCOUNT);
                }
                // A copy is stored, so the caller's object stays separate from the cache. The
                // cache changes before Save, and a failed write raises the write error with the
                // account already cached.
                DataManager.Data.Account.Add(account.UserName, Copy(account));
                Save();
            }
        }

        public void UpdateAccount(IAccountInfo newAccount)
        {
            lock (_lockObj)
            {
                // Accounts are matched by user name only, so an update cannot rename an account,
                // and an unknown name is reported as deleted.
                if (Find(newAccount.UserName) == null)
                {
                    throw new InternalOperationException(DpmWebErrorCode.ERR_USER_DELETED);
                }
                // Every field is replaced, including the password and the builtin and LDAP flags.
                DataManager.Data.Account[newAccount.UserName] = Copy(newAccount);
                Save();
            }
        }

        public void DeleteAccount(string[] accounts)
        {
            lock (_lockObj)
            {
                foreach (string userName in accounts)
                {
                    // Null names are skipped and names not in the cache are ignored; Save runs
                    // once after the loop, even when nothing was removed.
                    if (userName != null)
                    {
                        DataManager.Data.Account.Remove(userName);
                    }
                }
                Save();
            }
        }

        /// <summary>
        /// ローカルアカウントでログインします。
        /// パスワード不一致: 7909、ログイン権限なし: 7910、試用期間切れ: 7908 (例外)。
        /// 複数ログインを許可しない場合、同じユーザが他のセッションでログイン中なら
        /// AlreadyLogOn を返し、logOnUserInfo にそのログインを返します。
        /// </summary>
        public LogOnStatus LogOn(string user, string password, string clientIP, string sessionId, bool multiLogOn, ref IAccountInfo accountInfo, ref ILogOnUserInfo logOnUserInfo)
        {
            DpmLog.Trace.Debug("Enter: AuthManager.LogOn");
            // GetAccount returns a copy taken under the lock, so the checks below work on that
            // copy without holding the lock.
            IAccountInfo account = GetAccount(user);
            // LDAP accounts are checked by the web console against the directory, not here.
            if (account == null || account.IsLdap || !account.Password.Equals(password))
            {
                throw new InternalOperationException(DpmWebErrorCode.ERR_INCORRECTPW);
            }
            // Only the three console kinds may log on; any other authority, including a number in
            // the file that names no kind, raises 7910.
            if (account.Authority != Authoritykind.Administrator
                && account.Authority != Authoritykind.PowerUser
                && account.Authority != Authoritykind.ReadOnly)
            {
                throw new InternalOperationException(OperationError.ERR_7910_LogOnUserIsInuse);
            }

            // As the LDAP log-on: a trial edition, or any user but an administrator, may log on
            // only while the management server does not report the trial period as over.
            Manifest manifest = ProductManager.Instance.ManifestInfo;
            // The trial check is skipped only for an administrator on a readable, non-trial
            // manifest. For example, Product-Type ENTERPRISE with a PowerUser still runs the
            // check, while ENTERPRISE with an Administrator does not.
            if (manifest == null || manifest.IsTrialEdtion() || account.Authority != Authoritykind.Administrator)
            {
                CheckTrialOperation operation = new CheckTrialOperation();
                // The check is sent in this session's context, and only a NoLicense result refuses
                // the log-on.
                operation.Work(new APIContext(sessionId));
                if ((int)operation.Result == LicensePeriod.NoLicense)
                {
                    throw new InternalOperationException(OperationError.ERR_7908_LogOnInvalidParameter);
                }
            }

            // accountInfo is set before the multiple log-on check, so a caller that gets
            // AlreadyLogOn still holds the authenticated account for LogOnAgain.
            accountInfo = account;
            lock (_lockObj)
            {
                if (!multiLogOn)
                {
                    foreach (ILogOnUserInfo logonuser in DataManager.Data.LogOnUser.Values)
                    {
                        // Only a local log-on of the same user in another session blocks. LDAP
                        // log-ons under the same name do not block, and neither does a repeat
                        // log-on from the same session, whose entry is then replaced.
                        if (user.Equals(logonuser.UserName) && !logonuser.IsLdap
                            && !sessionId.Equals(logonuser.Session.ToString()))
                        {
                            logOnUserInfo = logonuser;
                            DpmLog.Trace.Debug("Exit: AuthManager.LogOn");
                            return LogOnStatus.AlreadyLogOn;
                        }
                    }
                }

                logOnUserInfo = AddLogOnUser(account, clientIP, sessionId);
            }
            DpmLog.Trace.Debug("Exit: AuthManager.LogOn");
            return LogOnStatus.AllowLogOn;
        }

        /// <summary>
        /// 認証済みのアカウントでこのセッションのログインを登録します。
        /// </summary>
        public void LogOnAgain(IAccountInfo accountInfo, string clientIP, string sessionId)
        {
            lock (_lockObj)
            {
                // No password, authority or trial check runs here; the entry for this session is
                // added or replaced.
                AddLogOnUser(accountInfo, clientIP, sessionId);
            }
        }

        public void LogOff(string logOnId)
        {
            lock (_lockObj)
            {
                // The key is the session ID that AddLogOnUser stored the entry under; a null or
                // unknown ID changes nothing.
                if (logOnId != null)
                {
                    DataManager.Data.LogOnUser.Remove(logOnId);
                }
            }
        }

        public IList<ILogOnUserInfo> GetLogOnUsers()
        {
            lock (_lockObj)
            {
                // The list is a new snapshot, but its items are the stored log-on objects
                // themselves, not copies as with accounts.
                return new List<ILogOnUserInfo>(DataManager.Data.LogOnUser.Values);
            }
        }

        private ILogOnUserInfo AddLogOnUser(IAccountInfo account, string clientIP, string sessionId)
        {
            ILogOnUserInfo info = new LogOnUserInfo();
            info.ID = account.ID;
            info.LogOnIP = clientIP;
            info.LogOnTime = DateTime.Now;
            info.Session = sessionId;
            info.UserName = account.UserName;
            info.IsLdap = account.IsLdap;
            info.UserPwd = account.Password;
            info.Authority = account.Authority;
            // Callers must hold _lockObj. The session ID is the key, so a second log-on from the
            // same session overwrites the first instead of adding another.
            DataManager.Data.LogOnUser[sessionId] = info;
            return info;
        }

        private static IAccountInfo Find(string userName)
        {
            IAccountInfo account;
            if (userName != null && DataManager.Data.Account.TryGetValue(userName, out account))
            {
                return account;
            }
            return null;
        }

        private static IAccountInfo Copy(IAccountInfo account)
        {
            IAccountInfo copy = new AccountInfo();
            copy.ID = account.ID;
            copy.UserName = account.UserName;
            copy.Password = account.Password;
            copy.Authority = account.Authority;
            copy.Description = account.Description;
            copy.IsBuiltinUser = account.IsBuiltinUser;
            copy.IsLdap = account.IsLdap;
            return copy;
        }

        /// <summary>
        /// ユーザDBファイルを読み込みます。失敗: 7904。
        /// </summary>
        private void Load()
        {
            try
            {
                XmlReaderSettings settings = new XmlReaderSettings();
                // DTDs are refused and no resolver is set, so the file cannot pull in external
                // entities.
                settings.DtdProcessing = DtdProcessing.Prohibit;
                settings.XmlResolver = null;
                XDocument document;
                using (XmlReader reader = XmlReader.Create(_userDbFilePath, settings))
                {
                    document = XDocument.Load(reader);
                }
                // The cache is cleared only after the whole file has parsed. A failure inside the
                // loop leaves only the accounts read so far.
                DataManager.Data.Account.Clear();
                foreach (XElement element in document.Root.Elements(ACCOUNT))
                {
                    IAccountInfo account = new AccountInfo();
                    account.ID = (string)element.Element("ID") ?? string.Empty;
                    account.UserName = (string)element.Element("UserName");
                    account.Password = (string)element.Element("Password") ?? string.Empty;
                    // Enum.Parse takes a kind name or its number, so both names and the numbers
                    // Save writes are read; a missing Authority element throws, and the load fails
                    // with 7904.
                    account.Authority = (Authoritykind)Enum.Parse(typeof(Authoritykind), (string)element.Element("Authority"));
                    account.Description = (string)element.Element("Description") ?? string.Empty;
                    // Missing flag elements default to false and missing text fields to empty
                    // strings, but UserName stays null when absent.
                    account.IsBuiltinUser = (bool?)element.Element("IsBuiltinUser") ?? false;
                    account.IsLdap = (bool?)element.Element("IsLdap") ?? false;
                    // Because the indexer assigns, a later entry with the same user name replaces
                    // an earlier one instead of failing.
                    DataManager.Data.Account[account.UserName] = account;
                }
            }
            catch (Exception e)
            {
                DpmLog.Error.Error("Failed to read user DB file", e);
                throw new InternalOperationException(DpmWebErrorCode.ERR_USERFILE_READ, e);
            }
        }

        /// <summary>
        /// ユーザDBファイルに書き込みます。失敗: 7905。
        /// </summary>
        private void Save()
        {
            try
            {
                XElement root = new XElement(ROOT);
                // The whole file is rewritten from the cache on every change; null text fields are
                // written as empty elements, which Load reads back as empty strings.
                foreach (IAccountInfo account in DataManager.Data.Account.Values)
                {
                    root.Add(new XElement(ACCOUNT,
                        new XElement("ID", account.ID ?? string.Empty),
                        new XElement("UserName", account.UserName),
                        new XElement("Password", account.Password ?? string.Empty),
                        new XElement("Authority", (int)account.Authority),
                        new XElement("Description", account.Description ?? string.Empty),
                        new XElement("IsBuiltinUser", account.IsBuiltinUser),
                        new XElement("IsLdap", account.IsLdap)));
                }
                new XDocument(root).Save(_userDbFilePath);
            }
            catch (Exception e)
            {
                DpmLog.Error.Error("Failed to write user DB file", e);
                throw new InternalOperationException(DpmWebErrorCode.ERR_USERFILE_WRITE, e);
            }
        }
    }
}
