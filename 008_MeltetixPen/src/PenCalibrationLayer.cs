/*
 * A full-view layer that runs a pen calibration. It draws an instruction line, Cancel and Start
 * buttons and one crosshair, and records pen-down points as fractions of the view. Once six are
 * in, it hands offsets and scales to the PenCalibrator. PenCalibrator forwards uncalibrated points
 * here while calibrating, and every other event is ignored.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using MonoTouch.CoreAnimation;
using MonoTouch.CoreGraphics;
using MonoTouch.Foundation;
using MonoTouch.UIKit;

namespace Meltetix.Pen {
	public partial class PenCalibrationLayer : CALayer, PenEventHandler {

		private const int CROSSHAIR = 20;

		private UIView view;
		private PenCalibrator calibrator;
		private List<PointF> calibrationPoints;
		/// <summary>
		/// Recorded presses needed before the calibration is computed; the first, discarded press
		/// is not counted.
		/// </summary>
		private const int NUM_CALIBRATION_POINTS = 6;

		/// <summary>
		/// Crosshair positions as fractions of the view, three per orientation; DrawInContext picks
		/// cpu for Portrait, cll for LandscapeRight, clr for LandscapeLeft and cp for any other
		/// orientation.
		/// </summary>
		private static PointF[] cpu = new PointF[] {
				new PointF(0.5f, 0.15f),
				new PointF(0.15f, 0.85f),
				new PointF(0.85f, 0.85f)
		};

		private static PointF[] cp = new PointF[] {
				new PointF(0.5f, 0.5f),
				new PointF(0.15f, 0.15f),
				new PointF(0.85f, 0.15f)
		};

		private static PointF[] cll = new PointF[] {
				new PointF(0.15f, 0.5f),
				new PointF(0.85f, 0.85f),
				new PointF(0.85f, 0.15f)
		};

		private static PointF[] clr = new PointF[] {
				new PointF(0.85f, 0.5f),
				new PointF(0.15f, 0.15f),
				new PointF(0.15f, 0.85f)
		};

		private bool waitingForPenDown = false;
		private NSObject orientationObserver;

		public PenCalibrationLayer(UIView aView, PenCalibrator aCalibrator) {
			view = aView;
			calibrator = aCalibrator;
			calibrationPoints = new List<PointF>();
			Reset();
			// Views at least 705 points wide get the larger layout: at 768 by 1024, Start is 45
			// square at (35, 874) and Cancel is 255 by 45 at (468, 874).
			int x = view.Frame.Size.Width >= 705 ? 40 : 20;
			int buttonHeight = view.Frame.Size.Width >= 705 ? 45 : 35;
			int cancelWidth = view.Frame.Size.Width >= 705 ? 255 : 235;
			int cancelX = view.Frame.Size.Width >= 705 ? (int)view.Frame.Width - 300 : (int)view.Frame.Width - 270;
			int buttonY = view.Frame.Size.Width >= 705 ? (int)view.Frame.Height - 150 : (int)view.Frame.Height - 120;
			x = view.Frame.Size.Width >= 705 ? 35 : 20;

			AddSublayer(new TouchKitWhiteButtonLayer(new RectangleF(cancelX, buttonY, cancelWidth, buttonHeight), "Cancel", view.Bounds.Height, view));
			AddSublayer(new TouchKitWhiteButtonLayer(new RectangleF(x, buttonY, buttonHeight, buttonHeight), "Start", view.Bounds.Height, view, 2));
			// Redraws on rotation, since the crosshair table depends on the orientation.
			orientationObserver = NSNotificationCenter.DefaultCenter.AddObserver(UIDevice.OrientationDidChangeNotification, delegate { view.SetNeedsDisplay(); });

			VerifyCalibration();
		}

		private void DeviceRotated(NSNotification aNotification) {
			view.SetNeedsDisplay();
		}

		public void Reset() {
			waitingForPenDown = true;
		}

		/// <summary>
		/// The first press after Reset only clears waitingForPenDown and is not recorded.
		/// </summary>
		public void PenDownEvent(PointF aPoint, bool aSwitchPressed) {
			if (waitingForPenDown) {
				waitingForPenDown = false;
			} else {
				// Points are stored as fractions of the view: (384, 512) in a 768 by 1024 view
				// becomes (0.5, 0.5).
				calibrationPoints.Add(new PointF(aPoint.X / view.Bounds.Width, aPoint.Y / view.Bounds.Height));
				if (calibrationPoints.Count >= NUM_CALIBRATION_POINTS) {
					// This zero calibration is replaced a few lines below by the computed one.
					calibrator.SetCalibration(0, 0, 0, 0);
					// With six points n is 2: point 0 is the target t, points 1 and 3 are averaged
					// into p1, and points 2 and 4 into s1; point 5 is not used.
					int n = (calibrationPoints.Count - 2) / 2;
					PointF t = calibrationPoints[0];
					PointF p1 = new PointF(0, 0);
					PointF s1 = new PointF(0, 0);
					for (int i = 0; i < n; i++) {
						PointF t1 = calibrationPoints[1 + (2 * i)];
						PointF o1 = calibrationPoints[2 + (2 * i)];
						p1.X += t1.X;
						p1.Y += t1.Y;
						s1.X += o1.X;
						s1.Y += o1.Y;
					}

					p1.X /= n;
					p1.Y /= n;
					s1.X /= n;
					s1.Y /= n;
					float dx = s1.X - p1.X;
					float dy = s1.Y - p1.Y;
					// Example: t.X 0.5, p1.X 0.2 and s1.X 0.25 give dx 0.05 and sx 0.25/0.3 ≈
					// 0.83, which are set as offset -0.05 and scale 0.83.
					float sx = (t.X - s1.X) / (t.X - p1.X);
					float sy = (t.Y - s1.Y) / (t.Y - p1.Y);
					calibrator.SetCalibration(-dx, -dy, sx, sy);
				}
				view.SetNeedsDisplay();
			}
		}

		public void PenDragEvent(PointF aPoint, bool aSwitchPressed) { }

		public void PenHoverEvent(PointF aPoint) { }

		public void PenSwitchEvent(int aCount) { }

		public void PenUpEvent(PointF aPoint, bool aSwitchPressed) { }

		public void PenAwayEvent() { }

		public override void DrawInContext(CGContext ctx) {
			DrawRoundRect(ctx, RectangleF.Empty, 0, UIColor.Clear.CGColor, UIColor.White.CGColor);

			UIFont font = UIFont.BoldSystemFontOfSize(20f);
			DrawText(ctx, new RectangleF(10, 0, 450, 30), font, UIColor.White, UIColor.Black, "Calibrate your pen to the display by pressing the ink or button at each crosshair. You will need to repeat this process at each program launch.");

			// The crosshair advances every two recorded points: zero or one point shows entry 0,
			// two or three show entry 1, and four or five show entry 2.
			int i = calibrationPoints.Count / 2;

			PointF[] cps = null;

			switch (UIDevice.CurrentDevice.Orientation) {
				case UIDeviceOrientation.LandscapeRight:
					cps = cll;
					break;
				case UIDeviceOrientation.LandscapeLeft:
					cps = clr;
					break;
				case UIDeviceOrientation.Portrait:
					cps = cpu;
					break;
				default:
					cps = cp;
					break;
			}

			PointF p = cps[i];

			// A 20-point square centred on the fraction times the view size, where the two strokes
			// cross; (0.5, 0.15) in a 768 by 1024 view centres on (384, 153.6).
			RectangleF crosshair = new RectangleF(p.X * view.Bounds.Width - CROSSHAIR / 2f, p.Y * view.Bounds.Height - CROSSHAIR / 2f, CROSSHAIR, CROSSHAIR);
			ctx.SetLineWidth(2f);
			ctx.SetStrokeColor(UIColor.White.CGColor);
			ctx.MoveTo(crosshair.X, crosshair.Y + (CROSSHAIR / 2f));
			ctx.AddLineToPoint(crosshair.X + crosshair.Width, crosshair.Y + (CROSSHAIR / 2f));
			ctx.MoveTo(crosshair.X + (CROSSHAIR / 2f), crosshair.Y);
			ctx.AddLineToPoint(crosshair.X + crosshair.Width - (CROSSHAIR / 2f), crosshair.Y + crosshair.Height);
			ctx.StrokePath();
		}

		private void VerifyCalibration() {
			int i = calibrationPoints.Count / 2;
			PointF p = cp[i];

		}

		/// <summary>
		/// Fills and strokes aRect with corners of aRadius.
		/// </summary>
		internal static void DrawRoundRect(CGContext ctx, RectangleF aRect, float aRadius, CGColor aFillColor, CGColor aStrokeColor) {
			ctx.SetFillColor(aFillColor);
			ctx.SetStrokeColor(aStrokeColor);
			// Four quarter arcs, one per corner; each AddArc also draws the straight edge from the
			// current point, and ClosePath closes the last side.
			ctx.MoveTo(aRect.Left + aRadius, aRect.Top);
			ctx.AddArc(aRect.Right - aRadius, aRect.Top + aRadius, aRadius, (float)(-Math.PI / 2), 0, false);
			ctx.AddArc(aRect.Right - aRadius, aRect.Bottom - aRadius, aRadius, 0, (float)(Math.PI / 2), false);
			ctx.AddArc(aRect.Left + aRadius, aRect.Bottom - aRadius, aRadius, (float)(Math.PI / 2), (float)Math.PI, false);
			ctx.AddArc(aRect.Left + aRadius, aRect.Top + aRadius, aRadius, (float)Math.PI, (float)(Math.PI * 1.5), false);
			ctx.ClosePath();
			ctx.DrawPath(CGPathDrawingMode.FillStroke);
		}

		/// <summary>
		/// Draws aText on the first line of aRect in aColor over a one-point shadow in aShadowColor.
		/// </summary>
		internal static void DrawText(CGContext ctx, RectangleF aRect, UIFont aFont, UIColor aColor, UIColor aShadowColor, string aText) {
			ctx.SelectFont("Helvetica-Bold", aFont.PointSize, CGTextEncoding.MacRoman);
			ctx.SetFillColor(aShadowColor.CGColor);
			// The shadow is drawn one point right and down, then the text over it; the baseline is
			// the font size below aRect's top.
			ctx.ShowTextAtPoint(aRect.X + 1, aRect.Y + aFont.PointSize + 1, aText);
			ctx.SetFillColor(aColor.CGColor);
			ctx.ShowTextAtPoint(aRect.X, aRect.Y + aFont.PointSize, aText);
		}
	}
}
