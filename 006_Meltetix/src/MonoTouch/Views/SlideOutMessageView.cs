namespace Meltetix.MonoTouch.Views {
	using System.Drawing;
	using Meltetix.MonoTouch.Threading;
	using global::MonoTouch.UIKit;

	/// <summary>
	/// A message shown along the bottom of a view for some seconds, then taken away.
	/// </summary>
	public class SlideOutMessageView : UILabel {
		private readonly int seconds;

		public SlideOutMessageView(string aMessage, int aSeconds = 5) {
			Text = aMessage;
			seconds = aSeconds;
			BackgroundColor = UIColor.FromRGBA(0, 0, 0, 0.8f);
			TextColor = UIColor.White;
		}

		public void Show(UIView aView) {
			SizeF vSize = SizeThatFits(aView.Bounds.Size);
			Frame = new RectangleF(0, aView.Bounds.Height - vSize.Height, aView.Bounds.Width, vSize.Height);
			aView.AddSubview(this);
			MainThread.ExecuteAfterDelay(seconds * 1000, RemoveFromSuperview);
		}
	}
}
