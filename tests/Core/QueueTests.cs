/*
 * Checks ByteQueue's blocking Wait, fill and overflow, StopWatchTimer's stop, reset and units, and
 * ThreadSafeQueue under parallel use.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using LORRIRIA;
using Xunit;

namespace Tests.Core
{
	public class QueueTests
	{
		[Fact]
		public void ByteQueueWaitsForBytes()
		{
			ByteQueue queue = new ByteQueue(4);
			StopWatchTimer timer = new StopWatchTimer();
			timer.Start();
			Task.Run(() => { Thread.Sleep(100); queue.Enqueue(1); queue.Enqueue(2); });
			// The task adds the two bytes after about 100 ms, well before the 5 s limit, so the
			// elapsed time must fall between 50 ms and 4 s.
			queue.Wait(2, 5000);
			Assert.InRange(timer.MilliSeconds, 50, 4000);
			Assert.Equal(2u, queue.Count);
			Assert.Equal(1, queue.Dequeue());

			// The byte asked for is already queued: the wait returns at once.
			timer.Reset();
			queue.Wait(1, 3000);
			Assert.InRange(timer.MilliSeconds, 0, 1500);

			// No byte comes: the wait ends at its timeout.
			timer.Reset();
			// Only byte 2 is left and nothing else arrives, so this wait runs out its 200 ms.
			queue.Wait(3, 200);
			Assert.InRange(timer.MilliSeconds, 150, 4000);

			queue.Enqueue(3); queue.Enqueue(4); queue.Enqueue(5);
			Assert.True(queue.IsFull);
			// Byte 2 plus bytes 3, 4 and 5 fill the capacity of 4. A further Enqueue throws and
			// sets HasOverflowed.
			Assert.Throws<IndexOutOfRangeException>(() => queue.Enqueue(6));
			Assert.True(queue.HasOverflowed);
		}

		[Fact]
		public void StopWatchTimerStopsAndResets()
		{
			StopWatchTimer timer = new StopWatchTimer();
			Assert.Equal(0.0, timer.Seconds);
			timer.Start();
			Thread.Sleep(120);
			timer.Stop();
			double stopped = timer.MilliSeconds;
			Assert.InRange(stopped, 100, 2000);
			Thread.Sleep(50);
			Assert.Equal(stopped, timer.MilliSeconds);
			Assert.Equal(stopped / 1000.0, timer.Seconds, 1e-9);

			// Reset of a running timer counts again from zero.
			timer.Start();
			timer.Reset();
			Assert.InRange(timer.MilliSeconds, 0, 50);
			Thread.Sleep(60);
			Assert.InRange(timer.MilliSeconds, 50, 2000);
		}

		[Fact]
		public void ThreadSafeQueueTryDequeue()
		{
			ThreadSafeQueue<int> queue = new ThreadSafeQueue<int>(10);
			int item;
			Assert.False(queue.TryDequeue(out item));
			Parallel.For(0, 1000, i => queue.Enqueue(i));
			Assert.Equal(1000, queue.Count);
			int sum = 0, count = 0;
			Parallel.For(0, 4, _ => { int v; while (queue.TryDequeue(out v)) { Interlocked.Add(ref sum, v); Interlocked.Increment(ref count); } });
			Assert.Equal(1000, count);
			// Four workers drain the queue together. Count 1000 and sum 999 × 1000 / 2 = 499500
			// show that each of the items 0..999 came out once.
			Assert.Equal(999 * 1000 / 2, sum);
			Assert.Equal(0, queue.Count);
		}
	}
}
