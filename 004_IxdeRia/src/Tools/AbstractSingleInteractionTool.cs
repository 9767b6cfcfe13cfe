using IxdeRia.Graphics;

namespace IxdeRia.Tools
{
	/// <summary>
	/// Narrows the array-based constrained calls down to one point per call for subclasses.
	/// </summary>
	public abstract class AbstractSingleInteractionTool : ConstrainerAwareTool
	{
		private EWPoint lastPoint;
		
		public abstract void StartInteraction(EWPoint viewPoint, EWPoint drawingPoint, EWPoint constrainedDrawingPoint);

		/// <summary>
		/// Only one point is passed, so pointCount is the only sign of how many points the gesture
		/// has.
		/// </summary>
		public abstract void DragInteraction(EWPoint viewPoint, EWPoint drawingPoint, EWPoint constrainedDrawingPoint, int pointCount);

		public abstract bool EndInteraction(EWPoint viewPoint, EWPoint drawingPoint, EWPoint constrainedDrawingPoint, int pointCount, bool lastTouch);

		public override void StartInteractionConstrained(EWPoint[] viewPoints, EWPoint[] drawingPoints, EWPoint[] constrainedDrawingPoints)
		{
		}

		public override void DragInteractionConstrained(EWPoint[] viewPoints, EWPoint[] drawingPoints, EWPoint[] constrainedDrawingPoints)
		{
		}
	}
}
