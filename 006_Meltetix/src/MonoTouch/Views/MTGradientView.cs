namespace Meltetix.MonoTouch.Views {
	using System.Drawing;
	using global::MonoTouch.CoreGraphics;
	using global::MonoTouch.UIKit;

	/// <summary>
	/// A shadow under a bar: a gradient from a quarter-opaque black at the top to clear at the
	/// bottom.
	/// </summary>
	public class MTGradientView : UIView {
		private static readonly float[] SHADOW = { 0, 0, 0, 0.25f, 0, 0, 0, 0 };

		public MTGradientView(RectangleF aFrame)
			: base(aFrame) {
			BackgroundColor = UIColor.Clear;
		}

		public override void Draw(RectangleF rect) {
			CGContext vContext = UIGraphics.GetCurrentContext();
			vContext.DrawLinearGradient(new CGGradient(CGColorSpace.CreateDeviceRGB(), SHADOW, new float[] { 0, 1 }),
			                            new PointF(0, 0), new PointF(0, Bounds.Height), 0);
		}
	}
}
