/*
 * A fixed-capacity FIFO of bytes. Enqueue refuses a byte once Count reaches the capacity rather
 * than growing the queue. Every member that touches the inner Queue does so under one shared lock
 * object. Setting Capacity rebuilds the inner queue and keeps the oldest bytes that fit.
 */
using System;
using System.Collections.Generic;


namespace LORRIRIA.SerialPort
{
    class ByteQueue
    {
        /// <summary>
        /// SetCapacity replaces this object outright, so code reads it only inside the lock, apart
        /// from the constructor.
        /// </summary>
        Queue<Byte> m_queue;
        object m_lock = new object();
        int m_capacity = 0;

        public ByteQueue(int capacity)
        {
            if (capacity < 0)
                throw new ArgumentOutOfRangeException();

            m_capacity = capacity;
            m_queue = new Queue<byte>(capacity);
        }

        /// <summary>
        /// Drains the old queue in FIFO order into a new one and keeps only the first value bytes.
        /// For example, 5 queued bytes and a new capacity of 3 keep the 3 oldest and drop the last
        /// 2. A capacity of 0 leaves the queue empty.
        /// </summary>
        void SetCapacity(int value)
        {
            lock (m_lock)
            {
                if (value < 0)
                    throw new ArgumentOutOfRangeException();

                if (m_capacity == value)
                    return;

                m_capacity = value;
                Queue<byte> queue = new Queue<byte>(m_capacity);

                while (m_queue.Count > 0)
                {
                    byte item = m_queue.Dequeue();
                    if (queue.Count < m_capacity)
                        queue.Enqueue(item);
                }

                m_queue = queue;
            }
        }

        public int Capacity
        {
            get 
            {
                lock (m_lock)
                    return m_capacity;
            }
            set { SetCapacity(value); }
        }

        public int Count
        {
            get
            {
                lock (m_lock)
                    return m_queue.Count;
            }
        }

        public void Clear()
        {
            lock (m_lock)
            {
                m_queue.Clear();
            }
        }

        public byte Peek()
        {
            lock (m_lock)
            {
                return m_queue.Peek();
            }
        }

        /// <summary>
        /// Returns false instead of throwing when the queue is full, and leaves the queue
        /// unchanged. With capacity 0, every call returns false.
        /// </summary>
        public bool Enqueue(byte value)
        {
            lock (m_lock)
            {
                if (m_queue.Count >= m_capacity)
                    return false;
                m_queue.Enqueue(value);
                return true;
            }
        }

        /// <summary>
        /// Peek and Dequeue pass on the InvalidOperationException that Queue&lt;T&gt; throws when
        /// empty, so callers must find an empty queue through Count or IsEmpty beforehand.
        /// </summary>
        public byte Dequeue()
        {
            lock (m_lock)
            {
                return m_queue.Dequeue();
            }
        }

        public bool IsEmpty
        {
            get
            {
                return Count == 0;
            }
        }

        public bool IsFull
        {
            get
            {
                return Count >= Capacity;
            }
        }
    }
}
