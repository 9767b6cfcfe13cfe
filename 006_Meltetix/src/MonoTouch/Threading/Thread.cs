namespace Meltetix.MonoTouch.Threading {
	using System;

	/// <summary>
	/// The app's threads: which one is the main (UI) thread, and work started in the background.
	/// Work for the main thread goes through MainThread.
	/// </summary>
	public static class Thread {
		private static int mainThreadId = -1;

		/// <summary>
		/// Records the calling thread as the main thread.
		/// </summary>
		public static void RegisterCurrentAsMain() {
			mainThreadId = Environment.CurrentManagedThreadId;
		}

		/// <summary>
		/// True on the thread registered as the main thread.
		/// </summary>
		public static bool IsMain {
			get { return Environment.CurrentManagedThreadId == mainThreadId; }
		}

		/// <summary>
		/// Runs the action on a new background thread.
		/// </summary>
		public static void Start(Action aAction) {
			new System.Threading.Thread(() => aAction()) { IsBackground = true }.Start();
		}

		public static void Sleep(int aMilliseconds) {
			System.Threading.Thread.Sleep(aMilliseconds);
		}
	}
}
