/*
 * Keeps a property bag per session in a shared static dictionary and ties the current thread to a
 * session id through ThreadContext. BindToCurrentThread must run on a thread before GetValue on
 * that thread can find the session's bag. Add and Init create bags on demand, while Remove and
 * Clear drop them. Every access to the dictionary happens under a lock on it.
 */
using System.Collections.Generic;

namespace Caltetix.Dpm
{
    /// <summary>
    /// JSOXイベント用スレッドコンテキストクラス
    /// </summary>
    public class JSOXThreadContext
    {
        /// <summary>
        /// JSOXイベント用キー
        /// </summary>
        static readonly string JSOX_EVT = "JSOXEventID";

        /// <summary>
        /// JSOXイベント用コンテキストを格納しているマップ
        /// </summary>
        static readonly Dictionary<string, ContextProperties> _sessionAndJSOXMap = new Dictionary<string, ContextProperties>(1000);

        /// <summary>
        /// スレッドとセッションIDを紐付ける。
        /// </summary>
        /// <param name="sessionId">セッションID</param>
        public static void BindToCurrentThread(string sessionId)
        {
            // Stores the session id in this thread's own properties, then makes sure the session
            // has a bag in the shared map.
            ThreadContext.GetProperties()[JSOX_EVT] = sessionId;
            Init(sessionId);
        }

        /// <summary>
        /// 指定されたセッションIDのJSOXイベント用コンテキストプロパティを初期化する。
        /// </summary>
        /// <param name="sessionId">セッションID</param>
        /// <returns>JSOXイベントコンテキストプロパティ</returns>
        private static ContextProperties Init(string sessionId)
        {
            ContextProperties cp;

            // The shared dictionary is locked here, so concurrent sessions touching it at once
            // are serialized.
            lock (_sessionAndJSOXMap)
            {
            // Looks up the bag or creates it, so repeated calls for one session id return the same
            // instance. A null session id makes the dictionary throw.
            if (_sessionAndJSOXMap.ContainsKey(sessionId))
            {
                cp = _sessionAndJSOXMap[sessionId];
            }
            else
            {
                cp = new ContextProperties();
                _sessionAndJSOXMap.Add(sessionId, cp);
            }

            if (cp == null)
            {
                cp = new ContextProperties();
                _sessionAndJSOXMap[sessionId] = cp;
            }
            }

            return cp;
        }

        /// <summary>
        /// JSOXイベント用コンテキストに情報を添付する。
        /// </summary>
        /// <param name="sessionId">セッションID</param>
        /// <param name="key">キー</param>
        /// <param name="value">値</param>
        public static void Add(string sessionId, string key, object value)
        {
            ContextProperties cp = Init(sessionId);
            // The session's bag is created if needed, then the key is inserted or overwritten.
            cp[key] = value;
        }

        /// <summary>
        /// スレッドのプロパティーを取得する
        /// </summary>
        /// <returns>値</returns>
        public static ContextProperties GetValue()
        {
            ContextProperties cp;
            // If no session was bound on this thread, the indexer returns an empty string, which
            // fails the check below.
            string JSOXEvent_ID = ThreadContext.GetProperties()[JSOX_EVT] as string;

            lock (_sessionAndJSOXMap)
            {
            if (!string.IsNullOrEmpty(JSOXEvent_ID) && _sessionAndJSOXMap.ContainsKey(JSOXEvent_ID))
            {
                cp = _sessionAndJSOXMap[JSOXEvent_ID];
            }
            else
            {
                // An unbound thread or an unknown session gets a fresh bag that is not stored, so
                // values written to it are not kept.
                cp = new ContextProperties();
            }
            }

            return cp;
        }

        /// <summary>
        /// 指定したセッションIDのJSOXイベント用コンテキストを破棄する。
        /// </summary>
        /// <param name="sessionId">破棄するセッションID</param>
        public static void Remove(string sessionId)
        {
            lock (_sessionAndJSOXMap)
            {
            // Null, empty or unknown ids are ignored rather than throwing.
            if (!string.IsNullOrEmpty(sessionId) && _sessionAndJSOXMap.ContainsKey(sessionId))
            {
                _sessionAndJSOXMap.Remove(sessionId);
            }
            }
        }

        /// <summary>
        /// JSOXイベント用コンテキストマップをクリアする。セッションを全て破棄する。
        /// </summary>
        public static void Clear()
        {
            lock (_sessionAndJSOXMap)
            {
                _sessionAndJSOXMap.Clear();
            }
        }        
    }
}
