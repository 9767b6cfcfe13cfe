using IxdeRia.Core;
using IxdeRia.Graphics;
using IxdeRia.Locators;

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
		/// <summary>
		/// Rotation of the figure when the drag began.
		/// </summary>
		private float startRotation;

		public RotationHandle(Figure aOwner, Locator aLocator) : base(aOwner, aLocator)
		{
		}

		public Rotatable OwnerAsRotatable
		{
			get
			{
				return (Rotatable)Owner;
			}
		}

		public static void CreateHandle(Rotatable aRotable, Handle[] aHandles, int aIndex)
		{
			aHandles[aIndex] = new RotationHandle((Figure)aRotable, RotationHandleLocator.Default);
		}

		public override void StartInteraction(EWImmutablePoint aPoint, DrawingView aDrawingView)
		{
			center = OwnerAsRotatable.CenterOfRotation;
			startAngle = AngleTo(aPoint);
			startRotation = OwnerAsRotatable.Rotation;
		}

		/// <summary>
		/// The figure turns by the angle the drag has swept about the centre of rotation.
		/// </summary>
		public override void DragInteraction(EWImmutablePoint aPoint, EWImmutablePoint aLastPoint, DrawingView aDrawingView, int aPointCount)
		{
			OwnerAsRotatable.Rotation = startRotation + AngleTo(aPoint) - startAngle;
			Owner.Invalidate();
		}

		public override void RegisterUndoAction()
		{
			float vRotation = startRotation;
			Owner.RegisterUndo(OwnerAsRotatable, _ => _.Rotation = vRotation);
		}

		/// <summary>
		/// The angle of aPoint about the centre, in degrees.
		/// </summary>
		private float AngleTo(EWImmutablePoint aPoint)
		{
			return (float)(System.Math.Atan2(aPoint.y - center.y, aPoint.x - center.x) * 180 / System.Math.PI);
		}
	}
}
