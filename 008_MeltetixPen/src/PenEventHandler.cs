/*
 * Pen events passed along the handler chain; points are in view points, and aCount is a tap count.
 */
using System.Drawing;

namespace Meltetix.Pen {
	public interface PenEventHandler {
		void PenHoverEvent(PointF aPoint);
		void PenUpEvent(PointF aPoint, bool aSwitchPressed);
		void PenDownEvent(PointF aPoint, bool aSwitchPressed);
		void PenDragEvent(PointF aPoint, bool aSwitchPressed);
		void PenSwitchEvent(int aCount);
		void PenAwayEvent();
	}
}
