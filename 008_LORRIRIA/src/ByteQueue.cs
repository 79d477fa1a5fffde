using System;
using System.Collections;
using System.Threading;

namespace LORRIRIA
{
    /// <summary>
    /// Implements a simple thread-safe byte queue with overflow checking.
    /// </summary>
    public class ByteQueue
    {
        #region Helper Classes...

        /// <summary>
        /// Implements an event-base list for threads to wait for data.
        /// </summary>
        private class WaitList
        {
            private object m_lock;
            private ArrayList m_list;

            public WaitList()
            {
                m_lock = new object();
                m_list = new ArrayList(20);
            }

            /// <summary>
            /// This method is called by a thread wishing to wait until a certain
            /// amount of data count is met on a ByteQueue.
            /// </summary>
            /// <param name="count"></param>
            /// <param name="milliseconds"></param>
            public void Wait(uint count, ushort milliseconds)
            {
                // The target is the requested count.
                Item item = new Item(count);

                // Enter a thread-safe zone to add the item to the list.
                lock (m_lock) m_list.Add(item);

                try
                {
                    // Wait for enough data to be enqueued.
                    item.Wait(milliseconds);
                }
                finally
                {
                    // Enter a thread-safe zone to remove the item from the list.
                    lock (m_lock) m_list.Remove(item);
                }
            }

            /// <summary>
            /// This method is called by a <see cref="ByteQueue"/> when data has been
            /// added to the queue.
            /// </summary>
            /// <param name="count"></param>
            public void Signal(uint count)
            {
                Item item;

                // Enter a thread-safe zone to get the item from the top of the list.
                lock (m_lock)
                {
                    // Every waiter is checked on each enqueue.
                    for (int i = m_list.Count - 1; i >= 0; i--)
                    {
                        item = (Item)m_list[i];

                        // Show responsibility here...
                        if (item.Signal(count)) m_list.RemoveAt(i);
                    }
                }
            }

            public class Item
            {
                private uint m_count;
                private ManualResetEvent m_event;

                /// <summary>
                /// This class is used internal to the WaitList class to manage wait requests from multiple threads.
                /// </summary>
                /// <param name="count"></param>
                public Item(uint count)
                {
                    m_count = count;
                    m_event = new ManualResetEvent(false);
                }

                /// <summary>
                /// Signals this item if the count of the queue passed is greater than or
                /// equal to the count being waited for from the queue.
                /// </summary>
                /// <param name="count"></param>
                /// <returns>Returns true if the item is signalled, false otherwise.</returns>
                public bool Signal(uint count)
                {
                    // Signal the event object...
                    if (count >= m_count) m_event.Set();

                    return (count >= m_count);
                }

                /// <summary>
                /// Waits <paramref name="milliseconds"/> for <see cref="ByteQueue"/> to contain the requested <see cref="Count"/>. Returns immediately if the
                /// queue already contains the requested amount of data.
                /// </summary>
                /// <param name="milliseconds"></param>
                public void Wait(int milliseconds)
                {
                    // The event is manual-reset and is never reset, so once set, any later Wait on
                    // the same item returns at once.
                    m_event.WaitOne(milliseconds, false);
                }

                public uint Count
                {
                    get { return m_count; }
                }
            }
        }

        #endregion

        private uint m_size;
        private uint m_count;

        private byte[] m_bytes;
        private ulong m_head, m_tail;

        private bool m_overflow;
        private object m_datalock;
        private WaitList m_waitlist;

        /// <summary>
        /// Initializes the byte queue with the specified <paramref name="size"/>.
        /// </summary>
        /// <param name="size"></param>
        public ByteQueue(uint size)
        {
            m_size = size;
            m_count = 0;

            m_bytes = new byte[size];

            m_head = 0;
            m_tail = 0;

            m_overflow = false;
            m_datalock = new object();
            m_waitlist = new WaitList();
        }

        /// <summary>
        /// Clears the <see cref="ByteQueue"/> of all data.
        /// </summary>
        public void Clear()
        {
            lock (m_datalock)
            {
                m_count = 0;

                m_head = 0;
                m_tail = 0;
                m_overflow = false;
            }
        }

        public void ClearOverflow()
        {
            lock (m_datalock)
            {
                m_overflow = false;
            }
        }

        /// <summary>
        /// Creates a duplicate copy of the <see cref="ByteQueue"/>
        /// </summary>
        /// <returns></returns>
        public ByteQueue Copy()
        {
            lock (m_datalock)
            {
                ByteQueue q = new ByteQueue(m_size);

                // Copy the values of the sub-functions...
                q.m_count = m_count;
                q.m_head = m_head;
                q.m_tail = m_tail;
                q.m_overflow = m_overflow;

                // Copying the whole buffer along with head and tail keeps the wrapped layout
                // identical. The waiters are not copied; the new queue has its own empty wait
                // list.
                for (int i = 0; i < m_bytes.Length; i++) q.m_bytes[i] = m_bytes[i];

                return q;
            }
        }

        /// <summary>
        /// Removes and returns the byte at the front of the queue.
        /// </summary>
        /// <returns></returns>
        public byte Dequeue()
        {
            lock (m_datalock)
            {
                byte b;

                // Is the Count == 0?
                if (m_count == 0)
                    throw new IndexOutOfRangeException();

                b = m_bytes[m_head];

                // Head wraps modulo the size. With size 4 and head 3, the next head is 0.
                m_head = ((m_head + 1) % m_size);    // Wrap
                m_count--;

                return b;
            }
        }

        /// <summary>
        /// Adds an object to the end of the byte queue.
        /// </summary>
        /// <param name="b"></param>
        public void Enqueue(byte b)
        {
            lock (m_datalock)
            {
                // is Count >= Array.Length?
                if (m_count == m_bytes.Length)
                {
                    m_overflow = true;
                    throw new IndexOutOfRangeException();
                }

                m_bytes[m_tail] = b;

                // A size of zero makes the modulo throw, but only after the full check above,
                // which catches it first because count 0 equals length 0.
                m_tail = ((m_tail + 1) % m_size);    // Wrap
                m_count++;

                // Signal the waitlist to determine if we need any threads...
                m_waitlist.Signal(m_count);
            }
        }

        /// <summary>
        /// Returns the byte at the front of the queue without removing it.
        /// </summary>
        /// <returns></returns>
        public byte Peek()
        {
            lock (m_datalock)
            {
                // is Count == 0?
                if (m_count == 0)
                    throw new IndexOutOfRangeException();

                return m_bytes[m_head];
            }
        }

        /// <summary>
        /// Waits until the queue contains the requested amount of data.
        /// </summary>
        /// <param name="count"></param>
        /// <param name="milliseconds"></param>
        public void Wait(uint count, ushort milliseconds)
        {
            // Return at once if enough bytes are already queued.
            lock (m_datalock)
            {
                if (m_count >= count) return;
            }

            m_waitlist.Wait(count, milliseconds);
        }

        /// <summary>
        /// How many bytes are currently in the queue?
        /// </summary>
        public uint Count
        {
            get
            {
                lock (m_datalock) { return m_count; }
            }
        }

        public bool HasOverflowed
        {
            get
            {
                lock (m_datalock)
                {
                    return m_overflow;
                }
            }
        }

        /// <summary>
        /// Gets a boolean value indicating if the queue is full of data.
        /// </summary>
        public bool IsFull
        {
            get
            {
                lock (m_datalock) { return m_count == m_size; }
            }
        }

        /// <summary>
        /// Gets a boolean value indicating if the queue is empty.
        /// </summary>
        public bool IsEmpty
        {
            get
            {
                lock (m_datalock) { return m_count == 0; }
            }
        }

        /// <summary>
        /// Gets the size, in bytes, of the Byte Queue.
        /// </summary>
        public uint Size { get { return m_size; } }
    }
}
