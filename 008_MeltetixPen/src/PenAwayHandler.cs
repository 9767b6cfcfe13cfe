/*
 * Collapses repeated away events into one and marks the pen present again on any other event. The
 * first away also sends the wrapped handler a hover and an up at (0,0), with the switch not
 * pressed, ahead of the away event.
 */
using System.Drawing;
using MonoTouch.UIKit;

namespace Meltetix.Pen {
	public class PenAwayHandler : PenEventHandler {
		private UIView view;
		private PenEventHandler wrapped;
		/// <summary>
		/// Set by the first away event and cleared by every other event.
		/// </summary>
		private bool away;

		public PenAwayHandler(UIView aView, PenEventHandler aWrapped) {
			view = aView;
			wrapped = aWrapped;
			away = false;
		}

		public void PenAwayEvent() {
			if (!away) {
				away = true;
				PointF p = PointF.Empty;
				wrapped.PenHoverEvent(p);
				wrapped.PenUpEvent(p, false);
				wrapped.PenAwayEvent();
			}
		}

		public void PenDownEvent(PointF aPoint, bool aSwitchPressed) {
			away = false;
			wrapped.PenDownEvent(aPoint, aSwitchPressed);
		}

		public void PenDragEvent(PointF aPoint, bool aSwitchPressed) {
			away = false;
			wrapped.PenDragEvent(aPoint, aSwitchPressed);
		}

		public void PenUpEvent(PointF aPoint, bool aSwitchPressed) {
			away = false;
			wrapped.PenUpEvent(aPoint, aSwitchPressed);
		}

		public void PenHoverEvent(PointF aPoint) {
			away = false;
			wrapped.PenHoverEvent(aPoint);
		}

		public void PenSwitchEvent(int aCount) {
			away = false;
			wrapped.PenSwitchEvent(aCount);
		}
	}
}
