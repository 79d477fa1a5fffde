/*
 * Polls the system's serial port names on a thread-pool timer and raises PortAdded or PortRemoved
 * when the set changes between polls. The constructor takes a silent snapshot, so ports present at
 * creation are never reported as added. Start arms the timer at Interval and Stop disarms it. Each
 * tick runs CheckPorts under a lock, which compares the fresh names with the stored list, updates
 * it, then fires the events.
 */
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Threading;

namespace FirmwareUpdate
{
    internal class SerialPortsWatcher
    {
        public const int MinInterval = 1000;
        public const int MaxInterval = 60000;
        public const int DefaultInterval = 1000;

        private Timer m_timer;

        private bool m_allports;

        public event EventHandler PortAdded;
        public event EventHandler PortRemoved;

        private object m_dataLock = new object();
        private object m_timerLock = new object();

        private int m_interval = DefaultInterval;
        private List<string> m_ports = new List<string>();

        public SerialPortsWatcher()
        {
            // A due time and period of -1 create the timer disarmed, so nothing is polled until
            // Start or an Interval change.
            m_timer = new Timer(OnTimerTick, null, -1, -1);
            CheckPorts(false);
        }

        /// <summary>
        /// Example: stored COM1, COM3 and current COM3, COM4 adds COM4 and removes COM1, then
        /// raises PortAdded once and PortRemoved once, with no port names in the arguments.
        /// </summary>
        private void CheckPorts(bool raiseEvents)
        {
            bool added = false;
            bool removed = false;

            List<string> currPorts = new List<string>(SerialPort.GetPortNames());
            foreach (var port in currPorts)
            {
                if (!m_ports.Contains(port))
                {
                    m_ports.Add(port);
                    added = true;
                }
            }

            // Walks backwards so removing an entry does not shift the indexes still to be visited.
            for (int i = m_ports.Count - 1; i >= 0; i--)
            {
                var port = m_ports[i];
                if (!currPorts.Contains(port))
                {
                    m_ports.Remove(port);
                    removed = true;
                }
            }

            if (raiseEvents)
            {
                if (added) { OnPortAdded(new EventArgs()); }
                if (removed) { OnPortRemoved(new EventArgs()); }
            }
        }

        private void SetTimerInterval(int interval)
        {
            m_timer.Change(interval, interval);
        }

        private void EnableTimer(bool enable)
        {
            if (enable)
            {
                SetTimerInterval(m_interval);
            }
            else
            {
                SetTimerInterval(-1);
            }
        }

        private void OnTimerTick(object state)
        {
            // Timer callbacks can overlap on pool threads when a poll outlasts the period, and the
            // lock makes them run one at a time over the shared list.
            lock (m_timerLock)
            {
                CheckPorts(true);
            }
        }

        protected virtual void OnPortAdded(EventArgs e)
        {
            // Any exception thrown by a handler is caught and discarded here, so it cannot escape
            // onto the timer thread.
            try
            {
                if (PortAdded != null)
                {
                    PortAdded(this, e);
                }
            }
            catch
            {
            }
        }

        protected virtual void OnPortRemoved(EventArgs e)
        {
            try
            {
                if (PortRemoved != null)
                {
                    PortRemoved(this, e);
                }
            }
            catch
            {
            }
        }

        public int Interval
        {
            get { return m_interval; }
            set
            {
                // The value is clamped to 1000..60000 ms, so 500 becomes 1000. Storing a new value
                // also arms the timer, even after Stop.
                if (value < MinInterval)
                {
                    value = MinInterval;
                }
                if (value > MaxInterval)
                {
                    value = MaxInterval;
                }
                if (m_interval == value)
                {
                    return;
                }
                m_interval = value;
                SetTimerInterval(m_interval);
            }
        }

        public bool AllPorts
        {
            get { return m_allports; }
            set
            {
                if (m_allports == value)
                {
                    return;
                }
                m_allports = value;
                CheckPorts(false);
            }
        }

        public void Start()
        {
            EnableTimer(true);
        }

        public void Stop()
        {
            EnableTimer(false);
        }
    }
}
