namespace Meltetix.MonoTouch.Threading {
	using System;
	using System.Threading;

	/// <summary>
	/// Runs Finish once the delay has passed (repeating timers again every delay), on a thread of
	/// its own: callers that touch views go to the main thread themselves. Starting again restarts
	/// the countdown.
	/// </summary>
	public class MTTimer {
		private readonly object gate = new object();
		private bool repeats;
		private Timer timer;

		public MTTimer() {}

		/// <summary>
		/// Starts at once: aAction runs after aSeconds.
		/// </summary>
		public MTTimer(double aSeconds, bool aRepeats, Action aAction) {
			repeats = aRepeats;
			Finish = aAction;
			Start((int) (aSeconds * 1000));
		}

		/// <summary>
		/// A repeating timer for the action, not yet started.
		/// </summary>
		public static MTTimer Create(Action aAction) {
			return new MTTimer { repeats = true, Finish = aAction };
		}

		/// <summary>
		/// Milliseconds from Start to Finish.
		/// </summary>
		public int Delay { get; set; }

		public Action Finish { get; set; }

		public MTTimer Start() {
			lock (gate) {
				if (timer != null) timer.Dispose();
				timer = new Timer(vState => Fire(), null, Delay, repeats ? Delay : Timeout.Infinite);
			}
			return this;
		}

		public MTTimer Start(int aDelay) {
			Delay = aDelay;
			return Start();
		}

		/// <summary>
		/// Restarts the countdown of a started timer.
		/// </summary>
		public void Reset() {
			lock (gate) {
				if (timer != null) timer.Change(Delay, repeats ? Delay : Timeout.Infinite);
			}
		}

		public void Stop() {
			lock (gate) {
				if (timer != null) timer.Dispose();
				timer = null;
			}
		}

		private void Fire() {
			Action vFinish = Finish;
			if (vFinish != null) vFinish();
		}
	}
}
