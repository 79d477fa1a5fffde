/*
 * Wraps a Queue<T> and a Dictionary<TKey,TItem> so that each call runs under a private
 * per-instance lock, making single operations atomic across threads. A sequence of calls is not
 * atomic: a Count check followed by Dequeue can interleave with another thread, which is why
 * TryDequeue does both under one lock. Exceptions from the inner collections pass through
 * unchanged, such as Dequeue or Peek on an empty queue and Add with a duplicate key.
 */
using System.Collections.Generic;

namespace LORRIRIA
{
	public class ThreadSafeQueue<T>
	{
		#region Member Variables

		/// <summary>
		/// A private lock object, so outside code cannot take the same lock and contend with or
		/// block these methods.
		/// </summary>
		object						m_lock						= new object();
		Queue<T>					m_queue						= null;

		#endregion
		#region Construction

		public ThreadSafeQueue()
		{
			m_queue = new Queue<T>();
		}

		public ThreadSafeQueue( int capacity )
		{
			m_queue = new Queue<T>( capacity );
		}

		#endregion
		#region Methods

		public void Clear()
		{
			lock ( m_lock )
			{
				m_queue.Clear();
			}
		}

		public T Dequeue()
		{
			lock ( m_lock )
			{
				// Throws InvalidOperationException when the queue is empty; use TryDequeue when
				// another thread may drain the queue first.
				return m_queue.Dequeue();
			}
		}

		/// <summary>
		/// Dequeues under one lock, so the emptiness check and the dequeue are atomic together.
		/// Returns false, with the default value, when the queue is empty.
		/// </summary>
		public bool TryDequeue( out T item )
		{
			lock ( m_lock )
			{
				if ( m_queue.Count == 0 )
				{
					item = default( T );
					return false;
				}
				item = m_queue.Dequeue();
				return true;
			}
		}

		public void Enqueue( T item )
		{
			lock ( m_lock )
			{
				m_queue.Enqueue( item );
			}
		}

		public T Peek()
		{
			lock ( m_lock )
			{
				return m_queue.Peek();
			}
		}

		#endregion
		#region Properties

		public int Count
		{
			get
			{
				// The count is only a snapshot and may be out of date as soon as the lock is
				// released.
				lock ( m_lock )
				{
					return m_queue.Count;
				}
			}
		}

		#endregion
	}

	public class ThreadSafeDictionary<TKey,TItem>
	{
		#region Member Variables

		object						m_lock						= new object();
		Dictionary<TKey,TItem>		m_dictionary				= null;

		#endregion
		#region Construction

		public ThreadSafeDictionary()
		{
			m_dictionary = new Dictionary<TKey,TItem>();
		}

		public ThreadSafeDictionary( int capacity )
		{
			m_dictionary = new Dictionary<TKey,TItem>( capacity );
		}

		#endregion
		#region Methods

		public void Clear()
		{
			lock ( m_lock )
			{
				m_dictionary.Clear();
			}
		}

		public bool Remove( TKey key )
		{
			lock ( m_lock )
			{
				return m_dictionary.Remove( key );
			}
		}

		public void Add( TKey key, TItem item )
		{
			lock ( m_lock )
			{
				// Throws ArgumentException for an existing key; the indexer is get-only, so no
				// call replaces a stored item.
				m_dictionary.Add( key, item );
			}
		}

		#endregion
		#region Properties

		public int Count
		{
			get
			{
				lock ( m_lock )
				{
					return m_dictionary.Count;
				}
			}
		}

		#endregion
		#region Methods

		public bool ContainsKey( TKey key )
		{
			lock ( m_lock )
			{
				return m_dictionary.ContainsKey( key );
			}
		}

		public bool ContainsValue( TItem value )
		{
			lock ( m_lock )
			{
				return m_dictionary.ContainsValue( value );
			}
		}

		public bool TryGetValue( TKey key, out TItem value )
		{
			lock ( m_lock )
			{
				return m_dictionary.TryGetValue( key, out value );
			}
		}

		#endregion
		#region Indexer

		public TItem this[ TKey key ]
		{
			get
			{
				lock ( m_lock )
				{
					// Throws KeyNotFoundException for a missing key; TryGetValue checks and reads
					// in one locked step.
					return m_dictionary[ key ];
				}
			}
		}

		#endregion
	}
}
