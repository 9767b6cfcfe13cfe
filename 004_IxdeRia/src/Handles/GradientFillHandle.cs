/*
 * Two handles per filled figure move the start (number 0) and the end (any other number) of its
 * gradient fill. A drag begins by recording the handle's position. Each step sets the point to the
 * pointer and invalidates the background. Undo sets the point back to the recorded position
 * through the same SetPoint helper.
 */
using IxdeRia.Core;
using IxdeRia.Graphics;

namespace IxdeRia.Handles
{
	public class GradientFillHandle : Handle
	{
		private readonly int pointNumber;
		private EWPoint start;
		private EWPaint startPaint;
		public GradientFillHandle(Figure aOwner, int aPointNumber) : base(aOwner)
		{
			pointNumber = aPointNumber;
		}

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
				// Point 0 is where the gradient starts, point 1 where it ends; unset, they are the
				// top-left and bottom-right corners of the bounds.
				EWImmutablePoint vPoint = pointNumber == 0 ? ((Filled)Owner).FillStartPoint : ((Filled)Owner).FillEndPoint;
				return vPoint ?? (pointNumber == 0 ? ((Figure)Owner).Bounds.TopLeft : ((Figure)Owner).Bounds.BottomRight);
			}
		}

		public override void StartInteraction(EWImmutablePoint aPoint, DrawingView aDrawingView)
		{
			// When the point was unset, this is the bounds corner, so undo sets an explicit point
			// at that corner rather than leaving the point unset.
			start = new EWPoint(Location);
			startPaint = OwnerAsFilled.FillPaint;
		}

		public override void DragInteraction(EWImmutablePoint aPoint, EWImmutablePoint aLastPoint, DrawingView aDrawingView, int aPointCount)
		{
			SetPoint(OwnerAsFilled, pointNumber, new EWPoint(aPoint));
			Owner.InvalidateBackground();
		}

		public override void RegisterUndoAction()
		{
			EWPoint vStart = start;
			int vNumber = pointNumber;
			Owner.RegisterUndo(OwnerAsFilled, _ => SetPoint(_, vNumber, vStart));
		}

		private static void SetPoint(Filled aFilled, int aPointNumber, EWImmutablePoint aPoint)
		{
			if (aPointNumber == 0)
			{
				aFilled.FillStartPoint = aPoint;
			}
			else
			{
				aFilled.FillEndPoint = aPoint;
			}
		}

		/// <summary>
		/// Writes the start and end handles at aIndex and aIndex + 1.
		/// </summary>
		public static void CreateHandles(Filled aFilled, Handle[] aHandles, int aIndex)
		{
			aHandles[aIndex] = new GradientFillHandle((Figure)aFilled, 0);
			aHandles[aIndex + 1] = new GradientFillHandle((Figure)aFilled, 1);
		}
	}
}
