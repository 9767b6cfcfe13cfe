// Stand-in for the iOS main run loop (MonoTouch host): the queue that InvokeOnMainThread posts
// onto and that UIApplication.Main (or a test) runs on the calling thread until it is idle.
using System;
using System.Collections.Generic;
using System.Threading;

namespace MonoTouch.Foundation
{
	public static class MainThreadQueue
	{
		private static readonly Queue<Action> queue = new Queue<Action>();
		private static readonly object gate = new object();

		/// <summary>How long the queue must stay empty to count as idle (work posted from other threads).</summary>
		private static readonly TimeSpan QuietTime = TimeSpan.FromMilliseconds(300);

		internal static void Post(Action aAction)
		{
			lock (gate) {
				queue.Enqueue(aAction);
				Monitor.PulseAll(gate);
			}
		}

		/// <summary>Runs queued work in order until nothing arrives for QuietTime.</summary>
		public static void RunUntilIdle()
		{
			while (true) {
				Action vNext;
				lock (gate) {
					if (queue.Count == 0 && !Monitor.Wait(gate, QuietTime) && queue.Count == 0)
						return;
					if (queue.Count == 0)
						continue;
					vNext = queue.Dequeue();
				}
				vNext();
			}
		}
	}
}
