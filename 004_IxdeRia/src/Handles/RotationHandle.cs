using IxdeRia.Core;
using IxdeRia.Graphics;

namespace IxdeRia.Handles
{
	/// <summary>
	/// Handle that rotates a Rotatable figure around its center as it is dragged.
	/// </summary>
	public class RotationHandle : LocatorHandle
	{
		private EWImmutablePoint center;
		/// <summary>
		/// Angle at the start of the drag; each drag step rotates by how far the angle has moved
		/// from it.
		/// </summary>
		private float startAngle;
		public Rotatable OwnerAsRotatable
		{
			get
			{
				return (Rotatable)Owner;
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
