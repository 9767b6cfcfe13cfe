/*
 * Draws a white dot with a black centre where the pen hovers and passes every other event on,
 * removing the dot first on down, up, drag and away. With aPassHoverEvents set, hover goes
 * straight to the wrapped handler and nothing is drawn.
 */
using System.Drawing;
using Meltetix.MonoTouch.Threading;
using MonoTouch.CoreAnimation;
using MonoTouch.CoreGraphics;
using MonoTouch.UIKit;

namespace Meltetix.Pen {
	public class PenHoverLayer : CALayer, PenEventHandler {
		private const float SIZE = 8f;
		private float[] dotColor;
		private float[] centreColor;
		private UIView view;
		private bool inHover;
		private PenEventHandler wrapped;
		private bool passHoverEvents;
		private RectangleF dotRect;
		private RectangleF centreRect;

		public PenHoverLayer(UIView aView, PenEventHandler aWrapped, bool aPassHoverEvents) {
			view = aView;
			wrapped = aWrapped;
			passHoverEvents = aPassHoverEvents;
			dotColor = new float[] { 1f, 1f, 1f, 1f };
			centreColor = new float[] { 0f, 0f, 0f, 1f };
			inHover = false;
			dotRect = RectangleF.Empty;
			centreRect = RectangleF.Empty;
		}

		public void PenDownEvent(PointF aPoint, bool aSwitchPressed) {
			RemoveLayer();
			wrapped.PenDownEvent(aPoint, aSwitchPressed);
		}

		public void PenUpEvent(PointF aPoint, bool aSwitchPressed) {
			RemoveLayer();
			wrapped.PenUpEvent(aPoint, aSwitchPressed);
		}

		public void PenDragEvent(PointF aPoint, bool aSwitchPressed) {
			RemoveLayer();
			wrapped.PenDragEvent(aPoint, aSwitchPressed);
		}

		public void PenAwayEvent() {
			RemoveLayer();
			wrapped.PenAwayEvent();
		}

		public void PenHoverEvent(PointF aPoint) {
			if (passHoverEvents) {
				wrapped.PenHoverEvent(aPoint);
				return;
			}
			if (inHover) {
				// The old dot's area is marked for redraw so it is cleared when the dot moves.
				SetNeedsDisplayInRect(RectangleF.Inflate(dotRect, 1f, 1f));
			}
			inHover = true;
			// Example: a hover at (100, 200) gives a dot at (96, 196, 8, 8), a centre at (97, 197,
			// 6, 6) and a redraw area of (95, 195, 10, 10).
			dotRect = new RectangleF(aPoint.X - 4f, aPoint.Y - 4f, SIZE, SIZE);
			centreRect = new RectangleF(aPoint.X - 3f, aPoint.Y - 3f, 6f, 6f);
			SetNeedsDisplayInRect(RectangleF.Inflate(dotRect, 1f, 1f));
		}

		public void PenSwitchEvent(int aCount) {
			wrapped.PenSwitchEvent(aCount);
		}

		private void RemoveLayer() {
			if (inHover) {
				RectangleF r = RectangleF.Inflate(dotRect, 1f, 1f);
				inHover = false;
					// The area is copied to r before inHover goes false, and the redraw is posted
					// through MainThread.Execute; DrawInContext then draws nothing.
					MainThread.Execute(delegate{SetNeedsDisplayInRect(r);});
			}
		}

		public override void DrawInContext(CGContext ctx) {
			if (inHover) {
				ctx.SetFillColor(dotColor);
				ctx.FillEllipseInRect(dotRect);
				ctx.SetFillColor(centreColor);
				ctx.FillEllipseInRect(centreRect);
			}
		}
	}
}
