using IxdeRia.Core;
using IxdeRia.Decorations;
using IxdeRia.Figures;
using IxdeRia.Geom;
using IxdeRia.Graphics;

namespace IxdeRia.Tools
{
	/// <summary>
	/// Creation state is held in the fields below across many calls. first starts true and
	/// registeredUndoForOptionDrag starts false.
	/// </summary>
	public class CreatePathTool : ConstrainerAwareTool
	{
		private readonly FigureFactory figureFactory;
		private readonly object figureType;
		private EWPoint controlPoint;
		private int controlSlaveIndex;
		private PathCreationHandlesDecoration decoration;
		private bool draggingInitiated;
		private PathFigure figure;
		private bool first = true;
		private EWImmutablePoint lastControlPoint;
		private EWImmutablePoint lastPoint;
		private bool modifyingFigure;
		private int pathIndex;
		private int pivotIndex;
		private bool registeredUndoForOptionDrag = false;
		private int segmentIndex;
		private int undoCount;
		
		/// <summary>
		/// Returns the path being built. It is null until a figure is assigned.
		/// </summary>
		public PathFigure FigureBeingCreated
		{
			get { return this.figure; }
		}

		public EWPoint ControlPoint
		{
			set
			{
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
		/// Both this method and the set-only ControlPoint property take a mutable EWPoint.
		/// </summary>
		public void SetControlPoint(EWPoint aPoint)
		{
		}
		
		public void Reset()
		{
		}
		
		private void HandlePathFigureEvent(Figure aFigure, FigureEvent aEventArgs)
		{
		}
		
		public override void StartInteractionConstrained(EWPoint[] aViewPoints, EWPoint[] aDrawingPoints, EWPoint[] aConstrainedDrawingPoints)
		{
		}
		
		public override void DragInteractionConstrained(EWPoint[] aViewPoints, EWPoint[] aDrawingPoints, EWPoint[] aConstrainedDrawingPoints)
		{
		}
		
		public void RemoveFigure(bool aIgnore)
		{
		}

		public override void RegisterUndoAction()
		{
		}
		
		public override void CancelInteraction()
		{
		}
		
		private void CleanUp()
		{
		}
		
		private void AddSegmentFromDrag()
		{
		}
		
		private void UpdateSegmentFromDrag(EWPoint[] aConstrainedDrawingPoints)
		{
		}
		
		private void AddLine(EWPoint aPoint)
		{
		}
		
		/// <summary>
		/// A quadratic segment takes one control point and ends at aPoint.
		/// </summary>
		private void AddQuadCurve(EWImmutablePoint aControlPoint, EWImmutablePoint aPoint)
		{
		}
		
		/// <summary>
		/// A cubic Bezier segment takes two control points and ends at aPoint.
		/// </summary>
		private void AddBezierCurve(EWImmutablePoint aControlPoint1, EWImmutablePoint aControlPoint2, EWImmutablePoint aPoint)
		{
		}
		
		private void AddSegment(EWPoint[] aConstrainedDrawingPoints)
		{
		}
		
		protected void BroadcastDoneEvent(Figure aFigure)
		{
		}
		
		public override void Deactivate()
		{
		}
	}
}
