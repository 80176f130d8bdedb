/*
 * Keeps one IDpmAPI per login ID in a static dictionary guarded by lockObj, together with a per-ID
 * duplicate-logon flag. Configure must run first, because GetAPI refuses to work without a
 * repository. The first GetAPI while the dictionary is empty loads the manager configuration into
 * the shared DataManager and initializes that API. CloseAPI logs the ID off, and when the last
 * entry goes it uninitializes the API it just closed. DuplicateLogOn marks an ID, so the next
 * GetAPI for it throws once.
 */
using System;
using System.Collections.Generic;
using System.Configuration;

using Caltetix.Dpm.Model;
using System.Linq;

namespace Caltetix.Dpm
{
    /// <summary>
    /// DpmAPIインスタンスを管理します。
    /// </summary>
    public sealed class DpmAPIManager
    {
        /// <summary>
        /// One lock shared by Configure, GetAPI and CloseAPI, so creating, initializing and
        /// removing entries cannot interleave between sessions.
        /// </summary>
        private static readonly object lockObj = new object();

        /// <summary>
        /// キー　：　ログインID
        /// </summary>
        private static IDictionary<string, IDpmAPI> apiDict = new Dictionary<string, IDpmAPI>(20);
        /// <summary>
        /// Has the same keys as apiDict: GetAPI adds both entries together and CloseAPI removes
        /// both together.
        /// </summary>
        private static IDictionary<string, bool> duplicateLogOn = new Dictionary<string, bool>(20);

        /// <summary>
        /// リポジトリ情報
        /// </summary>
        private static DpmRepository _repository = null;
        /// <summary>
        /// リポジトリ情報
        /// </summary>
        internal static DpmRepository Configuration
        {
            get { return DpmAPIManager._repository; }
        }

        private DpmAPIManager()
        {
        }

        /// <summary>
        /// ポーリング実行中かどうかを返す
        /// </summary>
        public static bool IsPolling { get; set; }

        /// <summary>
        /// DpmAPIのConfiguration情報を設定します。
        /// </summary>
        /// <param name="repository">リポジトリ情報</param>
        public static void Configure(DpmRepository repository)
        {
            // A null repository is refused with a logged error and InternalOperationException,
            // leaving any earlier configuration in place.
            if (null == repository)
            {
                DpmLog.Error.Error("Configure() isn't executed.");
                throw new InternalOperationException(DpmWebErrorCode.ERR_COMMON);
            }
            else
            {
                // The repository and the log configuration taken from its LogFilePath are set
                // under the same lock.
                lock (lockObj)
                {
                    _repository = repository;
                    LogFactory.Configure(_repository.LogFilePath);
                }
            }
        }

        /// <summary>
        /// Dpm業務を使用する前の初期化を行います。
        /// </summary>
        /// <param name="api"></param>
        private static void Initialize(IDpmAPI api)
        {
            // Reads the configuration from the repository's ManagerDbFilePath and stores the
            // manager and environment in the process-wide DataManager, which all sessions share;
            // only then is the API itself initialized.
            DpmConfiguration conf = DpmConfigurationManager.GetConfigurationInfo(_repository.ManagerDbFilePath);
            DataManager.Data.Manager = conf.DpmManager;
            DataManager.Data.Environment = conf.Environment;

            api.Initialize();
        }

        /// <summary>
        /// Dpm業務の終了処理を行います。
        /// (特に必要がない場合は未実装としてください。)
        /// </summary>
        /// <param name="api"></param>
        private static void UnInitialize(IDpmAPI api)
        {
            api.UnInitialize();
        }

        /// <summary>
        /// DpmAPIのインスタンスを取得します。
        /// </summary>
        /// <param name="id">ログインID</param>
        /// <returns>DpmAPIのインスタンス</returns>
        public static IDpmAPI GetAPI(string id)
        {
            // Configure must have been called; otherwise there is no repository to read the
            // database path from.
            if (null == _repository)
            {
                DpmLog.Error.Error("Configure() isn't executed.");
                throw new InternalOperationException(DpmWebErrorCode.ERR_COMMON);
            }
            if (string.IsNullOrEmpty(id))
            {
                DpmLog.Error.Error("GetAPI's parameter : id is null or empty.");
                throw new InternalOperationException(DpmWebErrorCode.ERR_COMMON);
            }

            // The duplicate flag is consumed on use. After DuplicateLogOn("abc"), the first
            // GetAPI("abc") resets the flag and throws UnauthorizedAccessException. A second call
            // then finds the flag false and returns the existing API.
            lock (lockObj)
            {
                // 同一ユーザの複数ログインを許可しないの場合、二ユーザ以上ログイン確認
                if (apiDict.ContainsKey(id) && (null != apiDict[id]))
                {
                    if (duplicateLogOn.ContainsKey(id) && duplicateLogOn[id])
                    {
                        duplicateLogOn[id] = false;
                        throw new UnauthorizedAccessException();
                    }

                    return apiDict[id];
                }

                DpmLog.Trace.DebugFormat("Create new api: {0}", id);
                IDpmAPI api = new DpmWebService(id);
                // Only the first API, created while no other exists, triggers Initialize. After
                // all APIs are closed, the next new one initializes again.
                if (apiDict.Count == 0)
                {
                    Initialize(api);
                }

                apiDict.Add(id, api);
                duplicateLogOn.Add(id, false);

                return api;
            }
        }

        /// <summary>
        /// DpmAPIインスタンスを閉じます。
        /// </summary>
        /// <param name="id">ログインID</param>
        public static void CloseAPI(string id)
        {
            lock (lockObj)
            {
                if (!string.IsNullOrEmpty(id))
                {
                    IDpmAPI api = null;
                    if (apiDict.ContainsKey(id))
                    {
                        // The entry is read directly rather than through GetAPI, so a pending
                        // duplicate-logon flag does not prevent the close.
                        api = apiDict[id];
                        api.Auth.LogOff(id);
                        apiDict.Remove(id);
                        duplicateLogOn.Remove(id);
                    }

                    // api stays null when the ID was not registered, so closing an unknown ID
                    // never uninitializes. When the last entry is removed, the API just closed is
                    // the one uninitialized.
                    if (apiDict.Count == 0 && api != null)
                    {
                        UnInitialize(api);
                    }
                }
            }
        }

        /// <summary>
        /// すべてのDpmAPIインスタンスを閉じます。
        /// </summary>
        public static void CloseAllAPI()
        {
            lock (lockObj)
            {
            duplicateLogOn.Clear();

            // The finally block removes each ID even when CloseAPI throws, so the loop always
            // shrinks the dictionary and ends.
            while (apiDict.Keys.Count > 0)
            {
                string id = apiDict.Keys.First();
                if (null != id)
                {
                    try
                    {
                        CloseAPI(id);
                    }
                    catch (System.Exception e)
                    {
                        DpmLog.Error.Warn(
                            string.Format("Failed to close API {0}.", id)
                            , e);
                    }
                    finally
                    {
                        apiDict.Remove(id);
                    }
                }
            }
            }
        }

        /// <summary>
        /// Only IDs that already have an API are marked; an unknown or empty session ID is ignored.
        /// </summary>
        public static void DuplicateLogOn(string sessionID)
        {
            lock (lockObj)
            {
                if (!string.IsNullOrEmpty(sessionID) && duplicateLogOn.ContainsKey(sessionID))
                {
                    duplicateLogOn[sessionID] = true;
                }
            }
        }

        /// <summary>
        /// Reads the flag without resetting it, unlike GetAPI, which clears it when it throws.
        /// </summary>
        public static bool IsDuplicateLogOn(string sessionID)
        {
            lock (lockObj)
            {
                return !string.IsNullOrEmpty(sessionID) && duplicateLogOn.ContainsKey(sessionID) && duplicateLogOn[sessionID];
            }
        }
    }
}
