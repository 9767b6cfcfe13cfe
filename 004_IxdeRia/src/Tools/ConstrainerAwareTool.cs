/*
 * Sits between the undo-aware entry points and subclasses. Each IgnoringUndo call is forwarded to
 * its Constrained abstract twin with a third array: the drawing points passed through the
 * constrainer. The constrainer is fixed at construction; count and last-touch flags pass through
 * unchanged.
 */
using System;
using IxdeRia.Core;
using IxdeRia.Graphics;

namespace IxdeRia.Tools
{
	public abstract class ConstrainerAwareTool : UndoAwareTool
	{
		private readonly PointConstrainer constrainer;

		/// <summary>
		/// Without a constrainer the drawing points are passed on as the constrained ones.
		/// </summary>
		protected ConstrainerAwareTool(DrawingView aDrawingView, PointConstrainer aConstrainer) : base(aDrawingView)
		{
			constrainer = aConstrainer;
		}

		public abstract void StartInteractionConstrained(EWPoint[] viewPoints, EWPoint[] drawingPoints, EWPoint[] constrainedDrawingPoints);

		public abstract void DragInteractionConstrained(EWPoint[] viewPoints, EWPoint[] drawingPoints, EWPoint[] constrainedDrawingPoints);

		public abstract bool EndInteractionConstrained(EWPoint[] viewPoints, EWPoint[] drawingPoints, EWPoint[] constrainedDrawingPoints, int aCount, bool aLastTouch);

		public override void StartInteractionIgnoringUndo(EWPoint[] viewPoints, EWPoint[] drawingPoints)
		{
			StartInteractionConstrained(viewPoints, drawingPoints, Constrain(drawingPoints));
		}

		public override void DragInteractionIgnoringUndo(EWPoint[] viewPoints, EWPoint[] drawingPoints)
		{
			DragInteractionConstrained(viewPoints, drawingPoints, Constrain(drawingPoints));
		}

		public override bool EndInteractionIgnoringUndo(EWPoint[] viewPoints, EWPoint[] drawingPoints, int aCount, bool aLastTouch)
		{
			return EndInteractionConstrained(viewPoints, drawingPoints, Constrain(drawingPoints), aCount, aLastTouch);
		}

		private EWPoint[] Constrain(EWPoint[] aDrawingPoints)
		{
			if (constrainer == null)
			{
				// The same array object is passed as both drawing and constrained points here, so
				// a subclass that changes one changes both.
				return aDrawingPoints;
			}
			// ConvertAll keeps length and order, so constrained point i matches drawing point i; a
			// null entry stays null and is not passed to ConstrainPoint.
			return Array.ConvertAll(aDrawingPoints, vPoint => vPoint == null ? null : constrainer.ConstrainPoint(vPoint.x, vPoint.y));
		}
	}
}
