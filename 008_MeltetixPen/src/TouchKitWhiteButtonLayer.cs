using System.Drawing;
using MonoTouch.CoreAnimation;
using MonoTouch.CoreGraphics;
using MonoTouch.UIKit;

namespace Meltetix.Pen {
	/// <summary>
	/// A button of the calibration layer: a white outline with round corners and its title in
	/// white, drawn in aFrame.
	/// </summary>
	public class TouchKitWhiteButtonLayer : CALayer {
		private string title;
		private int lineWidth;

		public TouchKitWhiteButtonLayer(RectangleF aFrame, string aTitle, float aViewHeight, UIView aView) : this(aFrame, aTitle, aViewHeight, aView, 1) {
		}

		/// <summary>
		/// aLineWidth is the width of the outline.
		/// </summary>
		public TouchKitWhiteButtonLayer(RectangleF aFrame, string aTitle, float aViewHeight, UIView aView, int aLineWidth) {
			Frame = aFrame;
			title = aTitle;
			lineWidth = aLineWidth;
			SetNeedsDisplay();
		}

		public override void DrawInContext(CGContext ctx) {
			RectangleF vBounds = new RectangleF(PointF.Empty, Frame.Size);
			ctx.SetLineWidth(lineWidth);
			PenCalibrationLayer.DrawRoundRect(ctx, vBounds, 8f, UIColor.Clear.CGColor, UIColor.White.CGColor);
			PenCalibrationLayer.DrawText(ctx, new RectangleF(10, 10, vBounds.Width - 20, vBounds.Height - 20), UIFont.BoldSystemFontOfSize(17f), UIColor.White, UIColor.Black, title);
		}
	}
}
