using System.Diagnostics;

namespace LORRIRIA
{
	/// <summary>
	/// Measures elapsed time. Reset clears the elapsed time and leaves the timer running or stopped
	/// as it was, so a running timer starts counting again from zero.
	/// </summary>
	public class StopWatchTimer
	{
		#region Fields

		private Stopwatch m_stopwatch = new Stopwatch();

		#endregion
		#region Methods

		public void Start()
		{
			m_stopwatch.Start();
		}

		public void Stop()
		{
			m_stopwatch.Stop();
		}

		public void Reset()
		{
			bool running = m_stopwatch.IsRunning;
			m_stopwatch.Reset();
			if (running) m_stopwatch.Start();
		}

		#endregion
		#region Properties

		public double Seconds { get { return m_stopwatch.Elapsed.TotalSeconds; } }

		public double MilliSeconds { get { return m_stopwatch.Elapsed.TotalMilliseconds; } }

		#endregion
	}
}
