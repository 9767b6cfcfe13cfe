namespace Meltetix.MonoTouch.Watchdog {
	using System;
	using System.Drawing;
	using global::MonoTouch.Foundation;
	using global::MonoTouch.UIKit;
	using Meltetix.Services;

	/// <summary>
	/// Shows the report of an earlier crash over a view; a touch closes it and runs the command
	/// that follows it. The connections it may be sent over are given with it.
	/// </summary>
	public class CrashSenderTaskView : UIView {
		public CrashSenderTaskView(string aCrash, ServiceType aServices) : base(new RectangleF(0, 0, 540, 320)) {
			AddSubview(new UILabel(Bounds) { Text = "The application quit unexpectedly.\n" + aCrash });
		}

		/// <summary>
		/// Runs once the view has been closed.
		/// </summary>
		public Action PostActivationCommand { get; set; }

		public void PresentInView(UIView aView) {
			Center = new PointF(aView.Bounds.Width / 2, aView.Bounds.Height / 2);
			aView.AddSubview(this);
		}

		public override void TouchesEnded(NSSet touches, UIEvent evt) {
			RemoveFromSuperview();
			if (PostActivationCommand != null)
				PostActivationCommand();
		}
	}
}
