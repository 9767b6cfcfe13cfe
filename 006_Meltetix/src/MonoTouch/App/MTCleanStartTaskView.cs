namespace Meltetix.MonoTouch.App {
	using System;
	using global::MonoTouch.UIKit;

	/// <summary>
	/// Shown modally for a start after a clean shutdown: it runs its task once it has appeared and
	/// then goes away.
	/// </summary>
	public class MTCleanStartTaskView : UIViewController {
		private readonly Action task;

		public MTCleanStartTaskView(Action aTask) {
			task = aTask;
		}

		public override void ViewDidAppear(bool animated) {
			task();
			DismissViewController(false, null);
		}
	}
}
