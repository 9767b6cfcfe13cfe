using IxdeRia.Core;
using IxdeRia.Figures;
using IxdeRia.Graphics;

namespace IxdeRia.Handles
{
	/// <summary>
	/// Handle on one numbered point of a line figure; it can also connect to other figures.
	/// </summary>
	public class LineHandle : Handle, ConnectionPointHandle, MoveableHandle
	{
		private readonly int pointNumber;
		private EWPoint start;
		public AbstractLineFigure OwnerAsLine
		{
			get
			{
				return ((AbstractLineFigure)Owner);
			}
		}

		public override EWImmutablePoint Location
		{
			get
			{
				// Read from the line every time, so the handle stays on the point after edits made
				// elsewhere.
				return ((AbstractLineFigure)Owner).GetPointFromNumber(pointNumber);
			}
		}

		public string ConnectionId
		{
			get
			{
				return ((AbstractLineFigure)Owner).Id;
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

		public void MoveBy(float x, float y, bool first)
		{
		}

		public void MoveTo(EWImmutablePoint point, bool first)
		{
		}
	}
}
