/*
 * A handle on a numbered point of a figure sized from its centre. Dragging sets the figure's
 * centre-relative control point to the pointer minus the centre, whatever the point number is.
 * Undo sets it back to the start position, taken relative to the centre as it stands when undo is
 * registered.
 */
using IxdeRia.Core;
using IxdeRia.Graphics;

namespace IxdeRia.Handles
{
	public class SizeableFromCenterHandle : Handle
	{
		private readonly int pointNumber;
		private EWPoint start;
		public SizeableFromCenterHandle(Figure aOwner, int aPointNumber) : base(aOwner)
		{
			pointNumber = aPointNumber;
		}

		public SizeableFromCenter OwnerAsSizeableFromCenter
		{
			get
			{
				return ((SizeableFromCenter)Owner);
			}
		}

		public override EWImmutablePoint Location
		{
			get
			{
				return ((SizeableFromCenter)Owner).GetPoint(pointNumber);
			}
		}

		public override void StartInteraction(EWImmutablePoint aPoint, DrawingView aDrawingView)
		{
			start = new EWPoint(Location);
		}

		/// <summary>
		/// The control point goes where the drag is, taken relative to the centre (point 0).
		/// </summary>
		public override void DragInteraction(EWImmutablePoint aPoint, EWImmutablePoint aLastPoint, DrawingView aDrawingView, int aPointCount)
		{
			EWImmutablePoint vCenter = OwnerAsSizeableFromCenter.GetPoint(0);
			OwnerAsSizeableFromCenter.SetCenterRelativeControlPoint(aPoint - vCenter);
		}

		public override void RegisterUndoAction()
		{
			// E.g. centre (100, 100) and start (130, 110) give (30, 10).
			EWImmutablePoint vRelative = start - OwnerAsSizeableFromCenter.GetPoint(0);
			Owner.RegisterUndo(OwnerAsSizeableFromCenter, _ => _.SetCenterRelativeControlPoint(vRelative));
		}
	}
}
