using IxdeRia.Actions;
using IxdeRia.Core;
using IxdeRia.Figures;
using IxdeRia.Graphics;

namespace IxdeRia.Tools
{
	/// <summary>
	/// Derives from ConstrainerAwareTool directly, so it receives the full point arrays rather than
	/// one point per call.
	/// </summary>
	public class CreateFreePathTool : ConstrainerAwareTool
	{
		private PathFigure figure;
		private EWPoint lastPoint;
		/// <summary>
		/// Defaults to false until SmoothCurve is set.
		/// </summary>
		private bool smoothCurve;

		public CreateFreePathTool(DrawingView aDrawingView, PointConstrainer aConstrainer = null) : base(aDrawingView, aConstrainer)
		{
		}
		
		/// <summary>
		/// A smooth path runs in curves through the middles between the touched points instead of
		/// in lines through them.
		/// </summary>
		public bool SmoothCurve
		{
			set { smoothCurve = value; }
		}

		/// <summary>
		/// The path starts where the finger lands and is shown as selected while it is drawn.
		/// </summary>
		public override void StartInteractionConstrained(EWPoint[] aViewPoints, EWPoint[] aDrawingPoints, EWPoint[] aConstrainedDrawingPoints)
		{
			lastPoint = aConstrainedDrawingPoints[0];
			EWPath vPath = new EWPath();
			vPath.MoveTo(lastPoint.x, lastPoint.y);
			figure = new PathLineFigure(vPath);
			DrawingView.AddSelection(figure);
		}
		
		public override void DragInteractionConstrained(EWPoint[] aViewPoints, EWPoint[] aDrawingPoints, EWPoint[] aConstrainedDrawingPoints)
		{
			AddSegment(aConstrainedDrawingPoints);
		}

		/// <summary>
		/// A touch that was not dragged leaves no path.
		/// </summary>
		public override bool EndInteractionConstrained(EWPoint[] aViewPoints, EWPoint[] aDrawingPoints, EWPoint[] aConstrainedDrawingPoints, int aCount, bool aLastTouch)
		{
			return figure != null && figure.Path.Count() > 1;
		}
		
		/// <summary>
		/// Adding the path to the drawing is one undo step, with what the listeners of the DONE
		/// event change on it.
		/// </summary>
		public override void RegisterUndoAction()
		{
			PathFigure vFigure = figure;
			figure = null;
			UndoAwareSelectionAction.InOneStep(DrawingView, () =>
			{
				DrawingView.Drawing.AddFigure(vFigure);
				BroadcastDoneEvent(vFigure);
			});
		}
		
		public override void CancelInteractionIgnoringUndo()
		{
			if (figure != null)
			{
				DrawingView.RemoveSelection(figure);
				figure = null;
			}
		}
		
		private void AddSegment(EWPoint[] aDrawingPoints)
		{
			EWPoint vPoint = aDrawingPoints[0];
			if (smoothCurve)
			{
				// A quadratic curve from the path's end to the middle of the last two points, with
				// the last point as its control, written as the cubic it equals.
				EWPath vPath = figure.Path;
				EWPoint vFrom = vPath.GetPointAt(vPath.Count() - 1);
				float vToX = (lastPoint.x + vPoint.x) / 2, vToY = (lastPoint.y + vPoint.y) / 2;
				vPath.CurveTo(vFrom.x + 2 * (lastPoint.x - vFrom.x) / 3, vFrom.y + 2 * (lastPoint.y - vFrom.y) / 3,
				              vToX + 2 * (lastPoint.x - vToX) / 3, vToY + 2 * (lastPoint.y - vToY) / 3, vToX, vToY);
				figure.SetPath(vPath, false);
			}
			else
			{
				AddLine(vPoint);
			}
			lastPoint = vPoint;
		}
		
		private void AddLine(EWPoint aDrawingPoint)
		{
			EWPath vPath = figure.Path;
			vPath.LineTo(aDrawingPoint.x, aDrawingPoint.y);
			figure.SetPath(vPath, false);
		}
		
		protected void BroadcastDoneEvent(Figure aFigure)
		{
			BroadcastEvent(new CreateFigureToolEvent(aFigure));
		}
		
		/// <summary>
		/// A path still being drawn is dropped.
		/// </summary>
		public override void Deactivate()
		{
			CancelInteractionIgnoringUndo();
			base.Deactivate();
		}
	}
}
