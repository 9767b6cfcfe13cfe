/*
 * Turns the array-based constrained interaction calls into single-point calls for subclasses.
 * Start and drag pass only the first point of each array and record the constrained one in
 * lastPoint. End falls back to lastPoint when it gets no points. Subclasses implement
 * StartInteraction, DragInteraction and EndInteraction.
 */
using IxdeRia.Core;
using IxdeRia.Graphics;

namespace IxdeRia.Tools
{
	public abstract class AbstractSingleInteractionTool : ConstrainerAwareTool
	{
		/// <summary>
		/// The last constrained point, which an end with no points (a tool closing what it left
		/// open) is given instead.
		/// </summary>
		private EWPoint lastPoint;

		protected AbstractSingleInteractionTool(DrawingView aDrawingView, PointConstrainer aConstrainer) : base(aDrawingView, aConstrainer)
		{
		}

		public abstract void StartInteraction(EWPoint viewPoint, EWPoint drawingPoint, EWPoint constrainedDrawingPoint);

		public abstract void DragInteraction(EWPoint viewPoint, EWPoint drawingPoint, EWPoint constrainedDrawingPoint, int pointCount);

		public abstract bool EndInteraction(EWPoint viewPoint, EWPoint drawingPoint, EWPoint constrainedDrawingPoint, int pointCount, bool lastTouch);

		public override void StartInteractionConstrained(EWPoint[] viewPoints, EWPoint[] drawingPoints, EWPoint[] constrainedDrawingPoints)
		{
			// Assumes at least one point; index 0 of an empty array throws
			// IndexOutOfRangeException.
			lastPoint = constrainedDrawingPoints[0];
			StartInteraction(viewPoints[0], drawingPoints[0], constrainedDrawingPoints[0]);
		}

		public override void DragInteractionConstrained(EWPoint[] viewPoints, EWPoint[] drawingPoints, EWPoint[] constrainedDrawingPoints)
		{
			lastPoint = constrainedDrawingPoints[0];
			// pointCount is the number of view points: a two-finger drag passes 2, with only the
			// first finger's coordinates.
			DragInteraction(viewPoints[0], drawingPoints[0], constrainedDrawingPoints[0], viewPoints.Length);
		}

		public override bool EndInteractionConstrained(EWPoint[] viewPoints, EWPoint[] drawingPoints, EWPoint[] constrainedDrawingPoints, int aCount, bool aLastTouch)
		{
			if (constrainedDrawingPoints.Length == 0)
			{
				// View and drawing points are passed as null here; lastPoint is also null if End
				// comes before any Start or drag.
				return EndInteraction(null, null, lastPoint, aCount, aLastTouch);
			}
			// When constrained points exist, viewPoints and drawingPoints are assumed to have an
			// element 0 as well.
			return EndInteraction(viewPoints[0], drawingPoints[0], constrainedDrawingPoints[0], aCount, aLastTouch);
		}
	}
}
