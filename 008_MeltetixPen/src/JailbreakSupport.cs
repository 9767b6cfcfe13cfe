using System;
using System.Collections.Generic;
using Meltetix.MonoTouch.Threading;

namespace Meltetix.Pen {
	/// <summary>
	/// Run on each pass of the event loop that JailbreakSupport drives.
	/// </summary>
	public delegate void UIEventHandler();

	/// <summary>
	/// Polling for a device whose accessory notifications cannot be observed (a jailbroken one):
	/// once initialized, every registered handler runs every 10 ms, as it would on each UI event.
	/// </summary>
	public class JailbreakSupport : IDisposable {
		private static readonly JailbreakSupport instance = new JailbreakSupport();
		private readonly List<UIEventHandler> handlers = new List<UIEventHandler>();
		private MTTimer timer;

		public static JailbreakSupport Instance { get { return instance; } }

		/// <summary>
		/// The system version of the device the pen is connected to.
		/// </summary>
		public static Version SystemVersion { get; set; }

		public static void Initialize() {
			if (instance.timer == null) {
				instance.timer = MTTimer.Create(instance.RunHandlers).Start(10);
			}
		}

		public void Register(UIEventHandler aHandler) {
			lock (handlers) {
				handlers.Add(aHandler);
			}
		}

		private void RunHandlers() {
			UIEventHandler[] vHandlers;
			lock (handlers) {
				vHandlers = handlers.ToArray();
			}
			foreach (UIEventHandler vHandler in vHandlers) {
				vHandler();
			}
		}

		/// <summary>
		/// Stops the polling and forgets the handlers.
		/// </summary>
		void IDisposable.Dispose() {
			if (timer != null) {
				timer.Stop();
				timer = null;
			}
			lock (handlers) {
				handlers.Clear();
			}
		}
	}
}
