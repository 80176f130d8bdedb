/*
 * Holds process-wide shared data in one static instance reached through DataManager.Data. This
 * covers the manager and environment set by DpmAPIManager's initialization, guard and socket-error
 * information, and the ID of the session holding the lock. It also keeps dictionaries of accounts
 * and logged-on users, plus named CacheData containers created with CreateCache and read through
 * the string indexer. None of the shown members takes a lock.
 */
using System;
using System.Collections.Generic;
using Caltetix.Dpm.Model;

namespace Caltetix.Dpm
{
    internal sealed class DataManager
    {
        private System.Collections.Generic.IDictionary<string, IAccountInfo> _accountCache
            = new Dictionary<string, IAccountInfo>(300);

        private System.Collections.Generic.IDictionary<string, ILogOnUserInfo> _logOnUserCache
            = new Dictionary<string, ILogOnUserInfo>(300);

        private System.Collections.Generic.IDictionary<string, CacheData> _caches
            = new Dictionary<string, CacheData>(100);

        public class CacheData
        {

            /// <summary>
            /// Starts empty in the constructor and has no accessor shown here.
            /// </summary>
            private System.Collections.Hashtable Cache;
            /// <summary>
            /// constructor
            /// </summary>
            public CacheData()
            {
                Cache = new System.Collections.Hashtable();
            }


        }

        /// <summary>
        /// Created once when the class is first used; the private constructor prevents any other
        /// instance.
        /// </summary>
        static readonly DataManager _instance = new DataManager();

        public static DataManager Data
        {
            get { return _instance; }
        }

        private DataManager()
        {
            // Starting with an empty string makes APIContext.IsGetLock false until some session
            // stores its ID here.
            LockedId = string.Empty;
        }

        /// <summary>
        /// manager環境情報
        /// </summary>
        public EnvironmentInfo Environment { get; set; }

        /// <summary>
        /// DPM管理サーバ情報
        /// </summary>
        public Caltetix.Dpm.Model.IDpmManagerInfo Manager { get; set; }

        /// <summary>
        /// ガード情報
        /// </summary>
        public GuardParameter Guard { get; set; }

        /// <summary>
        /// ソケットエラー発生情報
        /// </summary>
        public SocketErrorOccursInfo SocketOccurs { get; set; }

        /// <summary>
        /// DataManagerをロックしているセッションID
        /// </summary>
        public string LockedId { get; set; }

        /// <summary>
        /// アカウント情報
        /// </summary>
        public System.Collections.Generic.IDictionary<string, IAccountInfo> Account
        {
            get { return _accountCache; }
        }

        /// <summary>
        /// ログインユーザ情報
        /// </summary>
        public System.Collections.Generic.IDictionary<string, ILogOnUserInfo> LogOnUser
        {
            get { return _logOnUserCache; }
        }

        /// <summary>
        /// 全てのデータをクリアします。
        /// </summary>
        public void ClearAll()
        {
            // Clears only the account and logon-user dictionaries; named caches, LockedId and the
            // other properties keep their values.
            _accountCache.Clear();
            _logOnUserCache.Clear();
        }

        public void CreateCache(string name)
        {
            // Null or empty names are ignored, and an existing name keeps its current cache and is
            // not replaced.
            if (!string.IsNullOrEmpty(name) && !_caches.ContainsKey(name))
            {
                CacheData cache = new CacheData();
                _caches.Add(name, cache);
            }
        }

        public CacheData this[string key]
        {
            get
            {
                CacheData result = null;
                // Returns null for a null, empty or unknown key instead of throwing, so callers
                // must check the result.
                if (!string.IsNullOrEmpty(key) && _caches.ContainsKey(key))
                {
                    result = _caches[key];
                }
                return result;
            }
        }
    }
}
