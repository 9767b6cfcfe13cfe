using IxdeRia.Core;
using IxdeRia.Graphics;

namespace IxdeRia.Tools
{
	/// <summary>
	/// Adds a PointConstrainer to input handling. The IgnoringUndo entry points take view and
	/// drawing points, and the Constrained ones also receive constrained drawing points.
	/// </summary>
	public abstract class ConstrainerAwareTool : UndoAwareTool
	{
		/// <summary>
		/// Readonly, so a tool keeps the same constrainer for its whole lifetime.
		/// </summary>
		private readonly PointConstrainer constrainer;

		public abstract void StartInteractionConstrained(EWPoint[] viewPoints, EWPoint[] drawingPoints, EWPoint[] constrainedDrawingPoints);

		public abstract void DragInteractionConstrained(EWPoint[] viewPoints, EWPoint[] drawingPoints, EWPoint[] constrainedDrawingPoints);

		/// <summary>
		/// Only the end step carries a count and a last-touch flag.
		/// </summary>
		public abstract bool EndInteractionConstrained(EWPoint[] viewPoints, EWPoint[] drawingPoints, EWPoint[] constrainedDrawingPoints, int aCount, bool aLastTouch);

		public override void StartInteractionIgnoringUndo(EWPoint[] viewPoints, EWPoint[] drawingPoints)
		{
		}

		public override void DragInteractionIgnoringUndo(EWPoint[] viewPoints, EWPoint[] drawingPoints)
		{
		}
	}
}
