using IxdeRia.Actions;
using IxdeRia.Core;
using IxdeRia.Decorations;
using IxdeRia.Figures;
using IxdeRia.Graphics;

namespace IxdeRia.Tools
{
	/// <summary>
	/// The pen: each touch adds a point to one path. A tap adds a line to it; a touch that is
	/// dragged adds a curve whose tangent follows the finger and goes on into the next segment. A
	/// tap on the path's first point closes it and ends the path, as does switching tools.
	/// Creation state is held in the fields below across many calls. first starts true and
	/// registeredUndoForOptionDrag starts false.
	/// </summary>
	public class CreatePathTool : ConstrainerAwareTool
	{
		/// <summary>
		/// The states a path goes through, as State tells them: none being drawn, a point placed
		/// and the next one awaited, the first point's tangent being dragged, or a new curve
		/// being dragged.
		/// </summary>
		public const int IDLE = 0;
		public const int ADJUSTING_PATH = 1;
		public const int ADJUSTING_CURVE_SEGMENT = 2;
		public const int DRAWING_CURVE_SEGMENT = 3;

		private readonly FigureFactory figureFactory;
		private readonly object figureType;
		/// <summary>
		/// The outgoing control point of the path's end when the touch began.
		/// </summary>
		private EWPoint controlPoint;
		private int controlSlaveIndex;
		private PathCreationHandlesDecoration decoration;
		private bool draggingInitiated;
		private PathFigure figure;
		private bool first = true;
		/// <summary>
		/// The outgoing control point of the path's end, which the next segment curves from; null
		/// after a tap.
		/// </summary>
		private EWImmutablePoint lastControlPoint;
		private EWImmutablePoint lastPoint;
		private bool modifyingFigure;
		private int pathIndex;
		private int pivotIndex;
		private bool registeredUndoForOptionDrag = false;
		private int segmentIndex;
		private int undoCount;
		private int state = IDLE;
		/// <summary>
		/// The path as it was before the touch, for undo and cancel; null for the touch that
		/// began the path.
		/// </summary>
		private EWPath pathBeforeTouch;
		private bool closing;

		public CreatePathTool(DrawingView aDrawingView, object aFigureType, PointConstrainer aConstrainer = null) : base(aDrawingView, aConstrainer)
		{
			figureType = aFigureType;
			figureFactory = DrawingFactories.Figures;
		}
		
		/// <summary>
		/// Returns the path being built. It is null until a figure is assigned.
		/// </summary>
		public PathFigure FigureBeingCreated
		{
			get { return this.figure; }
		}

		public int State
		{
			get { return state; }
		}

		/// <summary>
		/// True once the path has its first point, from which the next segment is drawn.
		/// </summary>
		public bool MoveToSent
		{
			get { return figure != null; }
		}

		public EWPoint ControlPoint
		{
			set
			{
				SetControlPoint(value);
			}
		}

		public EWImmutablePoint LastPoint
		{
			get { return lastPoint; }
		}

		/// <summary>
		/// Returns lastPoint, the same value as LastPoint.
		/// </summary>
		public EWImmutablePoint PivotPoint
		{
			get { return this.lastPoint; }
		}

		/// <summary>
		/// Both this method and the set-only ControlPoint property take a mutable EWPoint. It sets
		/// the control point the next segment curves from.
		/// </summary>
		public void SetControlPoint(EWPoint aPoint)
		{
			lastControlPoint = new EWImmutablePoint(aPoint);
		}
		
		/// <summary>
		/// Forgets the path; the next touch begins a new one.
		/// </summary>
		public void Reset()
		{
			if (figure != null)
			{
				figure.FigureEventHandlers -= HandlePathFigureEvent;
				DrawingView.RemoveDecoration(decoration);
			}
			figure = null;
			decoration = null;
			first = true;
			state = IDLE;
			lastPoint = null;
			lastControlPoint = null;
		}
		
		/// <summary>
		/// Keeps the pivot on the path's end, also when an undo takes a segment away.
		/// </summary>
		private void HandlePathFigureEvent(Figure aFigure, FigureEvent aEventArgs)
		{
			EWPath vPath = figure.Path;
			if (!modifyingFigure && vPath.Count() > 0)
			{
				lastPoint = new EWImmutablePoint(vPath.GetPointAt(vPath.Count() - 1));
			}
		}
		
		public override void StartInteractionConstrained(EWPoint[] aViewPoints, EWPoint[] aDrawingPoints, EWPoint[] aConstrainedDrawingPoints)
		{
			EWPoint vPoint = aConstrainedDrawingPoints[0];
			draggingInitiated = false;
			closing = false;
			// A path an undo has taken out of the drawing is not drawn on.
			if (!first && figure.Parent == null)
			{
				Reset();
			}
			if (first)
			{
				first = false;
				pathBeforeTouch = null;
				figure = (PathFigure)figureFactory.CreateFigure(figureType, vPoint, vPoint);
				EWPath vPath = new EWPath();
				vPath.MoveTo(vPoint.x, vPoint.y);
				figure.SetPath(vPath, false);
				figure.FigureEventHandlers += HandlePathFigureEvent;
				decoration = new PathCreationHandlesDecoration(this, figure);
				DrawingView.AddDecoration(decoration);
				DrawingView.AddSelection(figure);
			}
			else
			{
				pathBeforeTouch = figure.Path.Clone();
				controlPoint = lastControlPoint == null ? null : new EWPoint(lastControlPoint);
				EWImmutablePoint vStart = figure.Path.GetPointAt(0);
				closing = figure.Path.Count() > 1 && vStart.GetDistanceTo(vPoint) <= Handle.HANDLESIZE / DrawingView.Zoom;
				AddSegment(closing ? new EWPoint[] { new EWPoint(vStart) } : aConstrainedDrawingPoints);
			}
			lastPoint = new EWImmutablePoint(figure.Path.GetPointAt(figure.Path.Count() - 1));
			state = ADJUSTING_PATH;
		}
		
		public override void DragInteractionConstrained(EWPoint[] aViewPoints, EWPoint[] aDrawingPoints, EWPoint[] aConstrainedDrawingPoints)
		{
			if (!draggingInitiated)
			{
				draggingInitiated = true;
				AddSegmentFromDrag();
			}
			UpdateSegmentFromDrag(aConstrainedDrawingPoints);
		}

		/// <summary>
		/// Every touch changes the path.
		/// </summary>
		public override bool EndInteractionConstrained(EWPoint[] aViewPoints, EWPoint[] aDrawingPoints, EWPoint[] aConstrainedDrawingPoints, int aCount, bool aLastTouch)
		{
			state = ADJUSTING_PATH;
			return figure != null;
		}
		
		/// <summary>
		/// Takes the path out of the drawing and the selection. With aIgnore its own events do not
		/// move the pivot.
		/// </summary>
		public void RemoveFigure(bool aIgnore)
		{
			modifyingFigure = aIgnore;
			if (figure.Parent != null)
			{
				figure.Parent.Remove(figure);
			}
			DrawingView.RemoveSelection(figure);
			modifyingFigure = false;
		}

		/// <summary>
		/// The touch that began the path adds it to the drawing; each later one registers putting
		/// the path back as it was. Either is one undo step, with what the listeners of the DONE
		/// event of a closed path change on it. A closed path is finished.
		/// </summary>
		public override void RegisterUndoAction()
		{
			PathFigure vFigure = figure;
			EWPath vOld = pathBeforeTouch;
			bool vClosing = closing;
			UndoAwareSelectionAction.InOneStep(DrawingView, () =>
			{
				if (vOld == null)
				{
					DrawingView.Drawing.AddFigure(vFigure);
				}
				else
				{
					vFigure.RegisterUndo(_ => _.SetPath(vOld.Clone(), false));
				}
				// The path is let go before its listeners hear of it, so a tool change they make
				// does not finish it again.
				if (vClosing)
				{
					Reset();
					BroadcastDoneEvent(vFigure);
				}
			});
			undoCount++;
		}
		
		/// <summary>
		/// Takes back what the touch did: the path it began, or the segment it added.
		/// </summary>
		public override void CancelInteraction()
		{
			if (figure == null)
			{
				return;
			}
			if (pathBeforeTouch == null)
			{
				RemoveFigure(true);
				Reset();
				return;
			}
			figure.SetPath(pathBeforeTouch, false);
			lastControlPoint = controlPoint;
			state = ADJUSTING_PATH;
		}
		
		/// <summary>
		/// Finishes the path: one with a single point is dropped, any other is done.
		/// </summary>
		private void CleanUp()
		{
			if (figure == null)
			{
				return;
			}
			PathFigure vFigure = figure;
			if (vFigure.Path.Count() < 2)
			{
				RemoveFigure(true);
			}
			Reset();
			if (vFigure.Path.Count() > 1)
			{
				BroadcastDoneEvent(vFigure);
			}
		}
		
		/// <summary>
		/// The first point's drag only sets the tangent the next segment leaves it by; a later
		/// touch's segment becomes a curve.
		/// </summary>
		private void AddSegmentFromDrag()
		{
			state = pathBeforeTouch == null ? ADJUSTING_CURVE_SEGMENT : DRAWING_CURVE_SEGMENT;
		}
		
		/// <summary>
		/// The finger pulls the new point's outgoing tangent; the curve comes into the point along
		/// its mirror image.
		/// </summary>
		private void UpdateSegmentFromDrag(EWPoint[] aConstrainedDrawingPoints)
		{
			EWPoint vDrag = aConstrainedDrawingPoints[0];
			EWImmutablePoint vAnchor = lastPoint;
			lastControlPoint = new EWImmutablePoint(vDrag);
			if (pathBeforeTouch == null || closing)
			{
				return;
			}
			EWPath vPath = pathBeforeTouch.Clone();
			EWImmutablePoint vFrom = vPath.GetPointAt(vPath.Count() - 1);
			figure.SetPath(vPath, false);
			AddBezierCurve(controlPoint == null ? vFrom : new EWImmutablePoint(controlPoint),
			               new EWImmutablePoint(2 * vAnchor.x - vDrag.x, 2 * vAnchor.y - vDrag.y), vAnchor);
		}
		
		private void AddLine(EWPoint aPoint)
		{
			EWPath vPath = figure.Path;
			vPath.LineTo(aPoint.x, aPoint.y);
			figure.SetPath(vPath, false);
		}
		
		/// <summary>
		/// A quadratic segment takes one control point and ends at aPoint.
		/// </summary>
		private void AddQuadCurve(EWImmutablePoint aControlPoint, EWImmutablePoint aPoint)
		{
			// Written as the cubic it equals: each control point two thirds of the way from an
			// end to the quadratic's control point.
			EWPath vPath = figure.Path;
			EWPoint vFrom = vPath.GetPointAt(vPath.Count() - 1);
			AddBezierCurve(new EWImmutablePoint(vFrom.x + 2 * (aControlPoint.x - vFrom.x) / 3, vFrom.y + 2 * (aControlPoint.y - vFrom.y) / 3),
			               new EWImmutablePoint(aPoint.x + 2 * (aControlPoint.x - aPoint.x) / 3, aPoint.y + 2 * (aControlPoint.y - aPoint.y) / 3), aPoint);
		}
		
		/// <summary>
		/// A cubic Bezier segment takes two control points and ends at aPoint.
		/// </summary>
		private void AddBezierCurve(EWImmutablePoint aControlPoint1, EWImmutablePoint aControlPoint2, EWImmutablePoint aPoint)
		{
			EWPath vPath = figure.Path;
			vPath.CurveTo(aControlPoint1.x, aControlPoint1.y, aControlPoint2.x, aControlPoint2.y, aPoint.x, aPoint.y);
			figure.SetPath(vPath, false);
		}
		
		/// <summary>
		/// A line to the point, or a curve when the path's end has an outgoing tangent. Closing
		/// adds the segment back to the first point and closes the path.
		/// </summary>
		private void AddSegment(EWPoint[] aConstrainedDrawingPoints)
		{
			EWPoint vPoint = aConstrainedDrawingPoints[0];
			if (lastControlPoint != null)
			{
				AddQuadCurve(lastControlPoint, vPoint);
			}
			else
			{
				AddLine(vPoint);
			}
			lastControlPoint = null;
			if (closing)
			{
				EWPath vPath = figure.Path;
				vPath.Close();
				figure.SetPath(vPath, false);
			}
		}
		
		protected void BroadcastDoneEvent(Figure aFigure)
		{
			BroadcastEvent(new CreateFigureToolEvent(aFigure));
		}
		
		/// <summary>
		/// Switching tools finishes the path.
		/// </summary>
		public override void Deactivate()
		{
			CleanUp();
			base.Deactivate();
		}
	}
}
