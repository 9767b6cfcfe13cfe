using System.Drawing;
using Meltetix.MonoTouch.Threading;
using MonoTouch.CoreAnimation;
using MonoTouch.CoreGraphics;
using MonoTouch.UIKit;

namespace Meltetix.Pen {
	/// <summary>
	/// Draws an 8-point white dot with a 6-point black centre while hovering. Every other event
	/// erases the dot before forwarding.
	/// </summary>
	public class PenHoverLayer : CALayer, PenEventHandler {
		private const float SIZE = 8f;
		private float[] color1;
		private float[] color2;
		private UIView view;
		private bool inHover;
		private PenEventHandler wrapped;
		private bool passHoverEvents;
		private RectangleF rect1;
		private RectangleF rect2;

		/// <summary>
		/// With aPassHoverEvents true, hover goes downstream and no dot is drawn.
		/// </summary>
		public PenHoverLayer(UIView aView, PenEventHandler aWrapped, bool aPassHoverEvents) {
			view = aView;
			wrapped = aWrapped;
			passHoverEvents = aPassHoverEvents;
			color1 = new float[] { 1f, 1f, 1f, 1f };
			color2 = new float[] { 0f, 0f, 0f, 1f };
			inHover = false;
			rect1 = RectangleF.Empty;
			rect2 = RectangleF.Empty;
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
				SetNeedsDisplayInRect(RectangleF.Inflate(rect1, 1f, 1f));
			}
			inHover = true;
			rect1 = new RectangleF(aPoint.X - 4f, aPoint.Y - 4f, 8f, 8f);
			rect2 = new RectangleF(aPoint.X - 3f, aPoint.Y - 3f, 6f, 6f);
			// Inflated by one point so the dot's antialiased edge is redrawn too.
			SetNeedsDisplayInRect(RectangleF.Inflate(rect1, 1f, 1f));
		}

		public void PenSwitchEvent(int aCount) {
			wrapped.PenSwitchEvent(aCount);
		}

		/// <summary>
		/// Invalidation is posted to the main thread, because pen events may arrive on another
		/// thread.
		/// </summary>
		private void RemoveLayer() {
			if (inHover) {
				RectangleF r = RectangleF.Inflate(rect1, 1f, 1f);
				inHover = false;
					MainThread.Execute(delegate{SetNeedsDisplayInRect(r);});
			}
		}

		public override void DrawInContext(CGContext ctx) {
			if (inHover) {
				ctx.SetFillColor(color1);
				ctx.FillEllipseInRect(rect1);
				ctx.SetFillColor(color2);
				ctx.FillEllipseInRect(rect2);
			}
		}
	}
}
