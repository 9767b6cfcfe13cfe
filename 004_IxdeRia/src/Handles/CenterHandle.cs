using IxdeRia.Core;
using IxdeRia.Graphics;

namespace IxdeRia.Handles
{
	/// <summary>
	/// Handle shown at the owner's center that moves the whole figure when dragged.
	/// </summary>
	public class CenterHandle : Handle, MoveableHandle
	{
		private EWPoint start;
		public override EWImmutablePoint Location
		{
			get
			{
				// Read from the figure every time, so the handle follows the figure without being
				// told it moved.
				return ((Figure)Owner).CenterPoint;
			}
		}

		/// <summary>
		/// Writes the new handle into aHandles at aIndex.
		/// </summary>
		public static void CreateHandle(Figure owner, Handle[] aHandles, int aIndex)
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

		public void MoveBy(float x, float y, bool first)
		{
		}

		public void MoveTo(EWImmutablePoint point, bool first)
		{
		}
	}
}
