using IxdeRia.Core;
using IxdeRia.Figures;
using IxdeRia.Graphics;
using Meltetix.Undo;

namespace IxdeRia.Handles
{
	/// <summary>
	/// Handle that drags a star's factor, keeping the starting value for undo.
	/// </summary>
	public class StarFactorHandle : Handle
	{
		private readonly int pointNumber;

		private float startFactor;

		/// <summary>
		/// Returns null when the owner is not a star.
		/// </summary>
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
		/// Casts without a check, so the owner must be a StarFigure.
		/// </summary>
		public override EWImmutablePoint Location => ((StarFigure)owner).Bounds.Location;

		public override void StartInteraction(EWImmutablePoint aPoint, DrawingView aDrawingView)
		{
		}

		public override void DragInteraction(EWImmutablePoint aPoint, EWImmutablePoint aLastPoint, DrawingView aDrawingView, int aPointCount)
		{
		}

		public override void RegisterUndoAction()
		{
		}
	}
}
