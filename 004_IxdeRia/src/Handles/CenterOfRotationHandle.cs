using IxdeRia.Core;
using IxdeRia.Graphics;

namespace IxdeRia.Handles
{
	/// <summary>
	/// Handle that lets the user move the point a Rotatable figure turns around.
	/// </summary>
	public class CenterOfRotationHandle : Handle
	{
		private EWPoint start;
		public override EWImmutablePoint Location
		{
			get
			{
				// Read from the owner each time, so the handle tracks rotations made elsewhere.
				return ((Rotatable)Owner).CenterOfRotation;
			}
		}

		public static void CreateHandle(Rotatable aRotable, Handle[] aHandles, int aIndex)
		{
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
