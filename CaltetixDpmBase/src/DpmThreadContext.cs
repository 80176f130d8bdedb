/*
 * Gives each thread its own key/value bag. ThreadContext creates a ContextProperties on demand in
 * a thread-local data slot and returns that same instance on every later call from the thread.
 * ContextProperties wraps a Hashtable and answers missing keys with an empty string.
 */
using System;
using System.Collections;
using System.Threading;

namespace Caltetix.Dpm
{
	/// <summary>
	/// namevalue map on a per thread basis
	/// </summary>
	public class ContextProperties : ICollection
	{
		private readonly Hashtable _map = new Hashtable();

		/// <summary>
		/// The indexer never throws on a missing key: reads return string.Empty, and writes either
		/// insert or overwrite.
		/// </summary>
		public object this[string key]
		{
			get
			{
				if ( _map.ContainsKey( key ) )
					return _map[key];

				return string.Empty;
			}
			set
			{
				if ( _map.ContainsKey( key ) )
					_map[key] = value;
				else
					_map.Add( key, value );
			}
		}   

		/// <summary>
		/// Unlike the indexer setter, Add calls Hashtable.Add directly, so a duplicate key throws.
		/// </summary>
		public void Add( string key, object value )
		{
			_map.Add( key, value );
		}

		public void Remove( string key )
		{
			_map.Remove( key );
		}

		public void Clear()
		{
			_map.Clear();
		}

		public void CopyTo(Array array, int index )
		{
			_map.CopyTo( array, index );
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
	
		public IEnumerator GetEnumerator()
		{
			return _map.GetEnumerator();
		}
	}


	/// <summary>
    /// スレッド間でデータを共有するためのクラスです
	/// </summary>
	public class ThreadContext
	{
		/// <summary>
		/// One slot is shared by all threads, but each thread sees only the value it stored there.
		/// </summary>
		private static readonly LocalDataStoreSlot _localSlot = 
            Thread.AllocateDataSlot();
		
		/// <summary>
        /// スレッドごとに保持している値を取得します
		/// </summary>
		/// <returns></returns>
		public static ContextProperties GetProperties()
		{
			ContextProperties properties;
			
			//
			// Ensure that only one thread tries to set data to 
			// the LocalDataStoreSlot at a time.
			//
			Monitor.Enter( _localSlot );
			
			try
            {
                properties = Thread.GetData( _localSlot ) as ContextProperties;
				// The first call on a thread finds no data, creates the bag and stores it, so
				// later calls from that thread get the same instance.
				if ( null == properties )
				{
                    properties = new ContextProperties();
                    Thread.SetData( _localSlot, properties );
				}
			}
			finally
			{
				Monitor.Exit( _localSlot );
			}
			
			return properties;
        }
	}
}
