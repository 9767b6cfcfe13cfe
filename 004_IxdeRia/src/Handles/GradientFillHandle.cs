using IxdeRia.Core;
using IxdeRia.Graphics;

namespace IxdeRia.Handles
{
	/// <summary>
	/// Handle for one control point of a gradient fill on a Filled figure.
	/// </summary>
	public class GradientFillHandle : Handle
	{
		private readonly int pointNumber;
		private EWPoint start;
		/// <summary>
		/// Paint as it was when the drag began, kept for undo.
		/// </summary>
		private EWPaint startPaint;
		public Filled OwnerAsFilled
		{
			get
			{
				return ((Filled)Owner);
			}
		}

		public int PointNumber
		{
			get
			{
				return pointNumber;
			}
		}

		public override EWImmutablePoint Location
		{
			get
			{
				// The point is worked out from the fill's paint shape and the figure's bounding
				// box, so it moves with resizing.
				return ((Filled)Owner).FillPaint.PaintShape.PointCircular(new EWPoint(), ((Figure)Owner).BoundingBox, pointNumber);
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

		public static void CreateHandles(Filled aFilled, Handle[] aHandles, int aIndex)
		{
		}
	}
}
