/*
 * A handle at a rotatable figure's centre of rotation. Dragging puts that centre at the pointer,
 * and undo puts it back where it was when the drag began. The owner must implement Rotatable, or
 * the casts throw.
 */
using IxdeRia.Core;
using IxdeRia.Graphics;

namespace IxdeRia.Handles
{
	public class CenterOfRotationHandle : Handle
	{
		private EWPoint start;

		public CenterOfRotationHandle(Figure aOwner) : base(aOwner)
		{
		}

		public override EWImmutablePoint Location
		{
			get
			{
				return ((Rotatable)Owner).CenterOfRotation;
			}
		}

		public static void CreateHandle(Rotatable aRotable, Handle[] aHandles, int aIndex)
		{
			aHandles[aIndex] = new CenterOfRotationHandle((Figure)aRotable);
		}

		public override void StartInteraction(EWImmutablePoint aPoint, DrawingView aDrawingView)
		{
			start = new EWPoint(Location);
		}

		/// <summary>
		/// The centre of rotation follows the drag.
		/// </summary>
		public override void DragInteraction(EWImmutablePoint aPoint, EWImmutablePoint aLastPoint, DrawingView aDrawingView, int aPointCount)
		{
			((Rotatable)Owner).CenterOfRotation = aPoint;
		}

		public override void RegisterUndoAction()
		{
			// Copied to a local so the undo keeps this drag's start even after a later drag
			// replaces the field.
			EWPoint vStart = start;
			Owner.RegisterUndo((Rotatable)Owner, _ => _.CenterOfRotation = vStart);
		}
	}
}
