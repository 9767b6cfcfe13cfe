using IxdeRia.Core;
using IxdeRia.Graphics;

namespace IxdeRia.Handles
{
	/// <summary>
	/// Resize handle for figures that grow or shrink around their center.
	/// </summary>
	public class SizeableFromCenterHandle : Handle
	{
		private readonly int pointNumber;
		private EWPoint start;
		public SizeableFromCenter OwnerAsSizeableFromCenter
		{
			get
			{
				return ((SizeableFromCenter)Owner);
			}
		}

		public override EWImmutablePoint Location
		{
			get
			{
				// The owner works out the point from pointNumber, so the handle follows its
				// current size.
				return ((SizeableFromCenter)Owner).GetPoint(pointNumber);
			}
		}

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
