using IxdeRia.Core;
using IxdeRia.Figures;
using IxdeRia.Graphics;

namespace IxdeRia.Handles
{
	/// <summary>
	/// Base for handles that drag one side of a figure's bounds, leaving the other three sides
	/// fixed.
	/// </summary>
	public abstract class BoundsSideHandle : SizeableFromBoundsHandle
	{

		protected float height;
		protected EWPoint lowerRight;
		protected EWPoint upperLeft;
		protected float width;
		/// <summary>
		/// Moves only the side this handle stands for, writing into aBounds from the dragged point.
		/// </summary>
		protected abstract void DragSide(EWImmutablePoint aPoint, EWRectangle aBounds);

		public override void StartInteraction(EWImmutablePoint aPoint, DrawingView aDrawingView)
		{
		}

		public override void FigureMoved(float dx, float dy)
		{
		}

		protected override void DragInteractionImpl(EWImmutablePoint aPoint, EWImmutablePoint aLastPoint, DrawingView aDrawingView, EWRectangle aBounds)
		{
		}

		public void EndInteractionImpl(EWPoint aPoint, EWPoint aLastPoint, DrawingView aDrawingView, EWRectangle aBounds)
		{
		}
	}
}
