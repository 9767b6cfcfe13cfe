using System.Drawing;
using IxdeRia.Core;
using IxdeRia.Graphics;
using Meltetix.Pen;

namespace Meltetix.TouchDraw.Editor
{
	/// <summary>
	/// Draws with the pen as with a finger: down, drag and up reach the drawing view as a touch
	/// does, at the pen's point in the view.
	/// </summary>
	public class TDPenEventHandler : PenEventHandler
	{
		private readonly TouchAwareDrawingView drawingView;
		private bool down;

		public TDPenEventHandler(TouchAwareDrawingView aDrawingView)
		{
			drawingView = aDrawingView;
		}

		public void PenHoverEvent(PointF aPoint)
		{
		}

		public void PenDownEvent(PointF aPoint, bool aSwitchPressed)
		{
			down = true;
			drawingView.StartInteraction(InView(aPoint));
		}

		public void PenDragEvent(PointF aPoint, bool aSwitchPressed)
		{
			if (down)
				drawingView.DragInteraction(InView(aPoint));
		}

		public void PenUpEvent(PointF aPoint, bool aSwitchPressed)
		{
			if (!down)
				return;
			down = false;
			drawingView.EndInteraction(InView(aPoint), 1, true);
		}

		public void PenSwitchEvent(int aCount)
		{
		}

		/// <summary>
		/// The pen went away while down: what it was doing is cancelled.
		/// </summary>
		public void PenAwayEvent()
		{
			if (!down)
				return;
			down = false;
			drawingView.CancelInteraction();
		}

		private EWPoint[] InView(PointF aPoint)
		{
			return new[] { new EWPoint(aPoint.X, aPoint.Y) };
		}
	}
}
