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

		public CenterHandle(Figure aOwner) : base(aOwner)
		{
		}

		public override EWImmutablePoint Location
		{
			get
			{
				// Read from the figure every time, so the handle follows the figure without being
				// told it moved.
				return ((Figure)Owner).Center;
			}
		}

		/// <summary>
		/// Writes the new handle into aHandles at aIndex.
		/// </summary>
		public static void CreateHandle(Figure owner, Handle[] aHandles, int aIndex)
		{
			aHandles[aIndex] = new CenterHandle(owner);
		}

		/// <summary>
		/// Remembers where the figure's centre was, for undo.
		/// </summary>
		public override void StartInteraction(EWImmutablePoint aPoint, DrawingView aDrawingView)
		{
			start = new EWPoint(Location);
		}

		/// <summary>
		/// Moves the figure along with the drag.
		/// </summary>
		public override void DragInteraction(EWImmutablePoint aPoint, EWImmutablePoint aLastPoint, DrawingView aDrawingView, int aPointCount)
		{
			MoveBy(aPoint.x - aLastPoint.x, aPoint.y - aLastPoint.y, false);
		}

		/// <summary>
		/// Undo moves the figure back to where the drag started.
		/// </summary>
		public override void RegisterUndoAction()
		{
			RegisterMoveTo(Owner, start);
		}

		/// <summary>
		/// Registers moving aOwner's centre to aCenter, which registers moving it back, for Redo.
		/// </summary>
		private static void RegisterMoveTo(Figure aOwner, EWPoint aCenter)
		{
			EWPoint vNow = new EWPoint(aOwner.Center);
			aOwner.RegisterUndo(aOwner, _ => { RegisterMoveTo(_, vNow); _.Center = aCenter; });
		}

		public void MoveBy(float x, float y, bool first)
		{
			if (first)
			{
				start = new EWPoint(Location);
			}
			Owner.Move(x, y);
		}

		public void MoveTo(EWImmutablePoint point, bool first)
		{
			EWImmutablePoint vLocation = Location;
			MoveBy(point.x - vLocation.x, point.y - vLocation.y, first);
		}
	}
}
