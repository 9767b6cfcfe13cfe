/*
 * Forwards each pen event to the wrapped handler on the main thread, posted with
 * MainThread.ExecuteAfterDelay at zero delay. In PenAdapter, it sits between the hover layer and
 * the away handler, and only in polling mode.
 */
using System.Drawing;
using Meltetix.MonoTouch.Threading;
using MonoTouch.UIKit;

namespace Meltetix.Pen {
	public class PenThreadHandler : PenEventHandler {
		private UIView view;
		private PenEventHandler wrapped;

		public PenThreadHandler(UIView aView, PenEventHandler aWrapped) {
			view = aView;
			wrapped = aWrapped;
		}

		public void PenDownEvent(PointF aPoint, bool aSwitchPressed) {
			// The delegate captures the point and flag, so it runs later with the values of this
			// call.
			MainThread.ExecuteAfterDelay(0, delegate {
				wrapped.PenDownEvent(aPoint, aSwitchPressed);
			});
		}

		public void PenUpEvent(PointF aPoint, bool aSwitchPressed) {
			MainThread.ExecuteAfterDelay(0, delegate {
				wrapped.PenUpEvent(aPoint, aSwitchPressed);
			});
		}

		public void PenDragEvent(PointF aPoint, bool aSwitchPressed) {
			MainThread.ExecuteAfterDelay(0, delegate {
				wrapped.PenDragEvent(aPoint, aSwitchPressed);
			});
		}

		public void PenHoverEvent(PointF aPoint) {
			MainThread.ExecuteAfterDelay(0, delegate {
				wrapped.PenHoverEvent(aPoint);
			});
		}

		public void PenSwitchEvent(int aCount) {
			MainThread.ExecuteAfterDelay(0, delegate {
				wrapped.PenSwitchEvent(aCount);
			});
		}

		public void PenAwayEvent() {
			MainThread.ExecuteAfterDelay(0, delegate {
				wrapped.PenAwayEvent();
			});
		}
	}
}
