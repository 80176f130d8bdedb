/*
 * Keeps key/value bags for two scopes: one per thread, held in a thread-local data slot, and one
 * per session id, held in a static dictionary shared by all threads. BindToCurrentThread records a
 * session id in the calling thread's bag and makes sure that session has a bag; Add writes into a
 * session's bag, and GetValue later finds it through the id stored on the current thread. A
 * session's entry stays in the static map until Remove or Clear is called.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Threading;
namespace Caltetix.Dpm
{
    public class ContextProperties : ICollection
    {
        private readonly Hashtable _map;

        public ContextProperties()
        {
            _map = new Hashtable();
        }

        /// <summary>
        /// A missing key reads as an empty string rather than null, so a lookup cast with "as
        /// string" yields an empty string; setting a value replaces an existing one or adds a new
        /// one.
        /// </summary>
        public object this[string key]
        {
            get
            {
                if (_map.ContainsKey(key))
                {
                    return _map[key];
                }
                return string.Empty;
            }
            set
            {
                if (_map.ContainsKey(key))
                {
                    _map[key] = value;
                }
                else
                {
                    _map.Add(key, value);
                }
            }
        }

        /// <summary>
        /// Unlike the indexer, Add throws an ArgumentException when the key already exists, as
        /// Hashtable.Add does.
        /// </summary>
        public void Add(string key, object value)
        {
            _map.Add(key, value);
        }

        public void Remove(string key)
        {
            _map.Remove(key);
        }

        public void Clear()
        {
            _map.Clear();
        }

        public void CopyTo(Array array, int index)
        {
            _map.CopyTo(array, index);
        }

        public int Count
        {
            get
            {
                return _map.Count;
            }
        }

        public bool IsSynchronized
        {
            get
            {
                return _map.IsSynchronized;
            }
        }

        public object SyncRoot
        {
            get
            {
                return _map.SyncRoot;
            }
        }

        public System.Collections.IEnumerator GetEnumerator()
        {
            return _map.GetEnumerator();
        }
    }
    /// <summary>
    /// ThreadContext
    /// </summary>
    public class ThreadContext
    {
        private static readonly LocalDataStoreSlot _localSlot = Thread.AllocateDataSlot();
        /// <summary>
        /// Each thread gets its own bag on the first call, and the bag stays on that thread, so a
        /// thread that serves several requests sees values left by earlier ones.
        /// </summary>
        public static ContextProperties GetProperties()
        {
            ContextProperties properties;
            lock (_localSlot)
            {
                properties = Thread.GetData(_localSlot) as ContextProperties;
                if (properties == null)
                {
                    properties = new ContextProperties();
                    Thread.SetData(_localSlot, properties);
                }
            }
            return properties;
        }
    }

    public class JSOXThreadContext
    {
        private static readonly string JSOX_EVT = "JSOXEventID";
        private static readonly Dictionary<string, ContextProperties> _sessionAndJSOXMap = new Dictionary<string, ContextProperties>(1000);
        private static readonly object lockObj = new object();

        public static void BindToCurrentThread(string sessionId)
        {
            // The id is stored on the thread before the session bag is created; GetValue needs
            // both steps to return this session's bag on this thread.
            ThreadContext.GetProperties()[JSOX_EVT] = sessionId;
            Init(sessionId);
        }

        private static ContextProperties Init(string sessionId)
        {
            ContextProperties cp;
            lock (lockObj)
            {
                if (_sessionAndJSOXMap.ContainsKey(sessionId))
                {
                    cp = _sessionAndJSOXMap[sessionId];
                }
                else
                {
                    cp = new ContextProperties();
                    _sessionAndJSOXMap.Add(sessionId, cp);
                }
                // Replaces a null entry in the map with a fresh bag, so callers never receive
                // null.
                if (cp == null)
                {
                    cp = new ContextProperties();
                    _sessionAndJSOXMap[sessionId] = cp;
                }
            }
            return cp;
        }

        public static void Add(string sessionId, string key, object value)
        {
            ContextProperties cp = Init(sessionId);
            cp[key] = value;
        }

        /// <summary>
        /// With no bound id, or an id that has been removed, this returns a new empty bag that is
        /// not stored, so writes to it are lost. After BindToCurrentThread("s1") and Add("s1",
        /// "JSOX_USER", "u1"), the same thread reads "u1" here.
        /// </summary>
        public static ContextProperties GetValue()
        {
            ContextProperties temp;
            string sessionId = ThreadContext.GetProperties()[JSOX_EVT] as string;
            lock (lockObj)
            {
                if (!string.IsNullOrEmpty(sessionId) && _sessionAndJSOXMap.ContainsKey(sessionId))
                {
                    temp = _sessionAndJSOXMap[sessionId];
                }
                else
                {
                    temp = new ContextProperties();
                }
            }
            return temp;
        }

        public static void Remove(string sessionId)
        {
            lock (lockObj)
            {
                if (!string.IsNullOrEmpty(sessionId) && _sessionAndJSOXMap.ContainsKey(sessionId))
                {
                    _sessionAndJSOXMap.Remove(sessionId);
                }
            }
        }

        public static void Clear()
        {
            lock (lockObj)
            {
                _sessionAndJSOXMap.Clear();
            }
        }
    }
}
