/*
 * Wraps a Boolean so that every read and write goes through the same lock, letting threads share
 * one set or clear state. IsSet and IsClear are opposite readings of it.
 */
namespace FirmwareUpdate
{
    public class ThreadSafeFlag
    {
        private bool m_flag;

        public ThreadSafeFlag()
            : this(false)
        {
        }

        private object m_lock = new object();

        public ThreadSafeFlag(bool value)
        {
            m_flag = value;
        }

        private void SetValue(bool value)
        {
            lock (m_lock)
            {
                m_flag = value;
            }
        }

        public void Clear()
        {
            SetValue(false);
        }

        public void Set()
        {
            SetValue(true);
        }

        /// <summary>
        /// Reading under the same lock as SetValue lets a reader see the latest written value.
        /// </summary>
        private bool Get()
        {
            lock (m_lock)
            {
                return m_flag;
            }
        }

        public bool IsSet
        {
            get { return Get(); }
        }

        public bool IsClear
        {
            get { return !Get(); }
        }
    }
}
