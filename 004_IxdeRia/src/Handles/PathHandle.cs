using System;
using IxdeRia.Core;
using IxdeRia.Figures;
using IxdeRia.Graphics;

namespace IxdeRia.Handles
{
	/// <summary>
	/// Handle on one point of a path figure: an anchor, a start point or a Bezier control point.
	/// </summary>
	public class PathHandle : Handle
	{

		/// <summary>
		/// Distances or differences below this are treated as zero.
		/// </summary>
		public const float Tolerance = 0.001f;
		private readonly PathHandleControLine controlLine;
		private readonly int pointNumber;
		private readonly PathPointType pointType;
		private bool active;
		private EWPoint cp;
		private EWPoint cp2;
		private int cp2Number;
		private int cpNumber;
		private EWPath originalPath;
		private EWPoint start;
		/// <summary>
		/// Point that stays fixed while a control point is dragged, copied from the path at
		/// staticPointIndex.
		/// </summary>
		private EWPoint staticPoint;
		private int staticPointIndex;
		public int PointNumber
		{
			get
			{
				return pointNumber;
			}
		}

		public PathFigure OwnerAsPath
		{
			get
			{
				return ((PathFigure)Owner);
			}
		}

		public bool IsControlPoint
		{
			get
			{
				return !pointType.Equals(PathPointType.Anchor);
			}
		}

		public bool IsStart
		{
			get
			{
				return pointType.Equals(PathPointType.Start);
			}
		}

		public bool Active
		{
			set
			{
				this.active = value;
				// Takes a fresh copy of the fixed point each time activity changes, so a later
				// drag works from the path as it is now and not from a stale point.
				this.staticPoint = new EWPoint(((PathFigure)Owner).GetPathOrDefault().points[staticPointIndex]);
			}
		}

		public EWImmutablePoint[] ControlLineTo
		{
			get
			{
				// When the point is flipped horizontally the control points lie one index further
				// along, hence the plus or minus one on cpNumber and cp2Number.
				if (((PathFigure)Owner).IsPointFlippedHorizontally(pointNumber)) {
					// Pointing at the next segment the line starts at this handle; otherwise it
					// ends here.
					if (!controlLine.Equals(PathHandleControLine.CONTROL_LINE_NEXT)) {
						return new EWImmutablePoint[] {
						new EWPoint(Location), ((PathFigure)Owner).GetPathPointOrDefault(cpNumber+1), ((PathFigure)Owner).GetPathPointOrDefault(cp2Number+1)
					};
					}
					else { return new EWImmutablePoint[] {
					((PathFigure)Owner).GetPathPointOrDefault(cpNumber-1), ((PathFigure)Owner).GetPathPointOrDefault(cp2Number-1), new EWPoint(Location)
				};
					}
				}
				else { if (!controlLine.Equals(PathHandleControLine.CONTROL_LINE_NEXT)) {
						return new EWImmutablePoint[] {
						new EWPoint(Location), ((PathFigure)Owner).GetPathPointOrDefault(cpNumber), ((PathFigure)Owner).GetPathPointOrDefault(cp2Number)
					};
					}
					else { return new EWImmutablePoint[] {
					((PathFigure)Owner).GetPathPointOrDefault(cpNumber), ((PathFigure)Owner).GetPathPointOrDefault(cp2Number), new EWPoint(Location)
				};
					}
				}
			}
		}

		public override EWImmutablePoint Location
		{
			get
			{
				// Indexes the path's points directly; pointNumber must lie inside the current
				// path.
				return ((PathFigure)Owner).GetPathOrDefault().points[pointNumber];
			}
		}

		public override void StartInteraction(EWImmutablePoint aPoint, DrawingView aDrawingView)
		{
		}

		public override void DragInteraction(EWImmutablePoint aPoint, EWImmutablePoint aLastPoint, DrawingView aDrawingView, int aPointCount)
		{
		}

		private void MoveControlPoint(EWImmutablePoint vPoint, int aFactor)
		{
		}

		public override void RegisterUndoAction()
		{
		}
	}
}
