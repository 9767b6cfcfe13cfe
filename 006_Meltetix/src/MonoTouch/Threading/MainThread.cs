namespace Meltetix.MonoTouch.Threading {
	using System;
	using System.Threading.Tasks;
	using global::MonoTouch.UIKit;

	/// <summary>
	/// Runs work on the main (UI) thread: at once when called there, otherwise queued onto the
	/// main run loop.
	/// </summary>
	public static class MainThread {
		public static void Execute(Action aAction) {
			if (Thread.IsMain) {
				aAction();
			} else {
				UIApplication.SharedApplication.InvokeOnMainThread(aAction);
			}
		}

		/// <summary>
		/// The task ends once the action has run on the main thread, with its exception if it threw.
		/// </summary>
		public static Task Start(Action aAction) {
			TaskCompletionSource<bool> vDone = new TaskCompletionSource<bool>();
			Execute(() => {
				try {
					aAction();
					vDone.SetResult(true);
				} catch (Exception vException) {
					vDone.SetException(vException);
				}
			});
			return vDone.Task;
		}

		/// <summary>
		/// Queues the action onto the main run loop after the delay, even when called there.
		/// </summary>
		public static void ExecuteAfterDelay(int aMilliseconds, Action aAction) {
			Task.Delay(aMilliseconds).ContinueWith(vTask => UIApplication.SharedApplication.InvokeOnMainThread(aAction));
		}
	}
}
