/*
 * A handle on one numbered point of a line figure. Dragging sets that point to the pointer, and
 * undo sets it back to where it stood when the drag began. MoveBy and MoveTo let other code move
 * the point; MoveBy turns an offset into a target, e.g. location (5, 5) moved by (2, -1) goes to
 * (7, 4).
 */
using IxdeRia.Core;
using IxdeRia.Figures;
using IxdeRia.Graphics;

namespace IxdeRia.Handles
{
	public class LineHandle : Handle, ConnectionPointHandle, MoveableHandle
	{
		private readonly int pointNumber;
		private EWPoint start;
		public LineHandle(AbstractLineFigure aOwner, int aPointNumber) : base(aOwner)
		{
			pointNumber = aPointNumber;
		}

		public AbstractLineFigure OwnerAsLine
		{
			get
			{
				return ((AbstractLineFigure)Owner);
			}
		}

		public override EWImmutablePoint Location
		{
			get
			{
				return ((AbstractLineFigure)Owner).GetPointFromNumber(pointNumber);
			}
		}

		public string ConnectionId
		{
			get
			{
				return ((AbstractLineFigure)Owner).Id;
			}
		}

		public override void StartInteraction(EWImmutablePoint aPoint, DrawingView aDrawingView)
		{
			start = new EWPoint(Location);
		}

		/// <summary>
		/// The line's point follows the drag.
		/// </summary>
		public override void DragInteraction(EWImmutablePoint aPoint, EWImmutablePoint aLastPoint, DrawingView aDrawingView, int aPointCount)
		{
			MoveTo(aPoint, false);
		}

		public override void RegisterUndoAction()
		{
			EWPoint vStart = start;
			int vNumber = pointNumber;
			Owner.RegisterUndo(OwnerAsLine, _ => _.SetPoint(vNumber, vStart));
		}

		public void MoveBy(float x, float y, bool first)
		{
			MoveTo(Location.Translated(x, y), first);
		}

		public void MoveTo(EWImmutablePoint point, bool first)
		{
			// With first set, the start for undo is taken here, before the first move; drags pass
			// false because StartInteraction has already taken it.
			if (first)
			{
				start = new EWPoint(Location);
			}
			OwnerAsLine.SetPoint(pointNumber, point);
		}
	}
}
