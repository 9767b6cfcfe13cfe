/*
 * Base for handles that resize a figure by dragging one side of its bounds. On each drag step the
 * base class passes a fresh copy of the starting bounds to DragSide, the subclass edits that copy
 * in place, and the base class applies the result to the figure. The corners and size cached at
 * the start move with the figure when it is moved.
 */
using IxdeRia.Core;
using IxdeRia.Figures;
using IxdeRia.Graphics;

namespace IxdeRia.Handles
{
	public abstract class BoundsSideHandle : SizeableFromBoundsHandle
	{

		protected float height;
		protected EWPoint lowerRight = new EWPoint();
		protected EWPoint upperLeft = new EWPoint();
		protected float width;
		protected abstract void DragSide(EWImmutablePoint aPoint, EWRectangle aBounds);

		protected BoundsSideHandle(Figure aOwner, Locator aLocator) : base(aOwner, aLocator)
		{
		}

		public override void StartInteraction(EWImmutablePoint aPoint, DrawingView aDrawingView)
		{
			// Runs first so that StartingBounds already holds this drag's bounds; e.g. x 10, y 20,
			// width 30, height 40 gives corners (10, 20) and (40, 60).
			base.StartInteraction(aPoint, aDrawingView);
			EWRectangle vBounds = StartingBounds;
			upperLeft = new EWPoint(vBounds.x, vBounds.y);
			lowerRight = new EWPoint(vBounds.x + vBounds.width, vBounds.y + vBounds.height);
			width = vBounds.width;
			height = vBounds.height;
		}

		public override void FigureMoved(float dx, float dy)
		{
			base.FigureMoved(dx, dy);
			upperLeft.Move(dx, dy);
			lowerRight.Move(dx, dy);
		}

		protected override void DragInteractionImpl(EWImmutablePoint aPoint, EWImmutablePoint aLastPoint, DrawingView aDrawingView, EWRectangle aBounds)
		{
			DragSide(aPoint, aBounds);
		}

		public void EndInteractionImpl(EWPoint aPoint, EWPoint aLastPoint, DrawingView aDrawingView, EWRectangle aBounds)
		{
		}
	}
}
