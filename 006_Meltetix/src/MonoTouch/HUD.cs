namespace Meltetix.MonoTouch {
	using System.Drawing;
	using Meltetix.MonoTouch.Threading;
	using global::MonoTouch.UIKit;

	/// <summary>
	/// A short message in a box over the middle of a view, taken away after some seconds.
	/// </summary>
	public static class HUD {
		public static void InfoHUDForView(UIView aView, string aMessage, double aSeconds) {
			Show(aView, aMessage, aSeconds, UIColor.FromRGBA(0, 0, 0, 0.8f));
		}

		/// <summary>
		/// As an information, on red.
		/// </summary>
		public static void FailureHUDForView(UIView aView, string aMessage, double aSeconds) {
			Show(aView, aMessage, aSeconds, UIColor.FromRGBA(0.6f, 0, 0, 0.8f));
		}

		private static void Show(UIView aView, string aMessage, double aSeconds, UIColor aColor) {
			UILabel vBox = new UILabel { Text = aMessage, TextColor = UIColor.White, BackgroundColor = aColor };
			SizeF vSize = vBox.SizeThatFits(aView.Bounds.Size);
			vBox.Frame = new RectangleF((aView.Bounds.Width - vSize.Width - 40) / 2, (aView.Bounds.Height - vSize.Height - 40) / 2,
			                            vSize.Width + 40, vSize.Height + 40);
			aView.AddSubview(vBox);
			MainThread.ExecuteAfterDelay((int) (aSeconds * 1000), vBox.RemoveFromSuperview);
		}
	}
}
