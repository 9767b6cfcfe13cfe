/*
 * Drag handle that changes a star's inner-corner factor. StartInteraction stores the factor before
 * the drag, DragInteraction sets a new factor from each drag point, and RegisterUndoAction
 * registers a step back to the stored factor. That order is needed, because the undo uses what the
 * start stored.
 */
using IxdeRia.Core;
using IxdeRia.Figures;
using IxdeRia.Graphics;

namespace IxdeRia.Handles
{
	public class StarFactorHandle : Handle
	{
		private readonly int pointNumber;

		private float startFactor;

		public StarFactorHandle(Figure aOwner) : base(aOwner)
		{
		}

		public StarFigure OwnerAsStar
		{
			get
			{
				if (owner is StarFigure)
				{
					return (StarFigure)owner;
				}
				return null;
			}
		}

		/// <summary>
		/// The handle stands at the top-left corner of the star's bounds.
		/// </summary>
		public override EWImmutablePoint Location => ((StarFigure)owner).Bounds.Location;

		public override void StartInteraction(EWImmutablePoint aPoint, DrawingView aDrawingView)
		{
			startFactor = OwnerAsStar.Factor;
		}

		/// <summary>
		/// The factor becomes the distance of the drag from the centre over the star's radius.
		/// </summary>
		public override void DragInteraction(EWImmutablePoint aPoint, EWImmutablePoint aLastPoint, DrawingView aDrawingView, int aPointCount)
		{
			StarFigure vStar = OwnerAsStar;
			float vRadius = vStar.Width / 2f;
			// A star of zero width would divide by zero, so it is left as it is.
			if (vRadius > 0)
			{
				// The factor is capped at 1, so the inner corners never pass the tips: with radius
				// 50, a drag 20 from the centre gives 0.4, and one 80 away gives 1.
				vStar.SetFactor(System.Math.Min(1f, aPoint.GetDistanceTo(vStar.Center) / vRadius));
			}
		}

		public override void RegisterUndoAction()
		{
			float vFactor = startFactor;
			Owner.RegisterUndo(OwnerAsStar, _ => _.SetFactor(vFactor));
		}
	}
}
