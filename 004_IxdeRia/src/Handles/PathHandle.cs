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

		/// <summary>
		/// A handle on a sharp point, on a point whose curve is not smooth, or a spare handle
		/// that stands on nothing.
		/// </summary>
		public const int STATE_SHARP = 0;
		public const int STATE_DIRTY = 1;
		public const int STATE_DISABLED = 2;

		private readonly int state;
		private readonly int segmentType;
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
		public PathHandle(PathFigure aOwner, int aPointNumber, int aState, int aSegmentType, EWPoint aPoint) : base(aOwner)
		{
			pointNumber = aPointNumber;
			state = aState;
			segmentType = aSegmentType;
			pointType = aPointNumber == 0 ? PathPointType.Start : PathPointType.Anchor;
		}

		public PathHandle(PathFigure aOwner, int aPointNumber, int aState) : this(aOwner, aPointNumber, aState, aState, null)
		{
		}

		/// <summary>
		/// The control points of the curves meeting at the point, coming in and going out.
		/// </summary>
		public EWPoint InController { get; set; }

		public EWPoint OutController { get; set; }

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
				this.staticPoint = new EWPoint(((PathFigure)Owner).GetPathPointOrDefault(staticPointIndex));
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
				return ((PathFigure)Owner).GetPathPointOrDefault(pointNumber);
			}
		}

		/// <summary>
		/// Keeps the path as it was, for undo.
		/// </summary>
		public override void StartInteraction(EWImmutablePoint aPoint, DrawingView aDrawingView)
		{
			originalPath = OwnerAsPath.GetPathOrDefault().Clone();
			start = new EWPoint(aPoint);
		}

		/// <summary>
		/// The path's point follows the drag; a disabled handle does nothing.
		/// </summary>
		public override void DragInteraction(EWImmutablePoint aPoint, EWImmutablePoint aLastPoint, DrawingView aDrawingView, int aPointCount)
		{
			if (state != STATE_DISABLED)
			{
				OwnerAsPath.SetPoint(pointNumber, aPoint);
			}
		}

		/// <summary>
		/// Moves a control point by aFactor times the offset of vPoint from the fixed point, so a
		/// factor of -1 mirrors it to the other side.
		/// </summary>
		private void MoveControlPoint(EWImmutablePoint vPoint, int aFactor)
		{
			OwnerAsPath.SetPoint(cpNumber, new EWPoint(staticPoint.x + aFactor * (vPoint.x - staticPoint.x), staticPoint.y + aFactor * (vPoint.y - staticPoint.y)));
		}

		public override void RegisterUndoAction()
		{
			EWPath vOriginal = originalPath;
			Owner.RegisterUndo(OwnerAsPath, _ => _.SetPath(vOriginal));
		}
	}
}
