/*
 * A handle on one numbered end point of a Connection figure, exposing the connection's id and
 * point for connecting. Its position and connection point come from connectionPoint when that
 * field is set, and otherwise from the owner by number. The drag and undo methods leave the figure
 * as it is.
 */
using IxdeRia.Core;
using IxdeRia.Figures;
using IxdeRia.Graphics;

namespace IxdeRia.Handles
{
	public class ConnectionHandle : Handle, ConnectionPointHandle
	{

		private readonly int pointNumber;
		private ConnectionPoint connectionPoint;
		private Connectable highlighted;
		private ConnectionPoint startConnection;
		private EWPoint startPoint;

		public ConnectionHandle(Figure aOwner, int aPointNumber) : base(aOwner)
		{
			pointNumber = aPointNumber;
		}

		public Connection OwnerAsConnection
		{
			get
			{
				return ((Connection)Owner);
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
				// With no stored connection point, the position is looked up on the owner on each
				// read, so it follows the connection as the connection changes.
				return (connectionPoint == null) ? ((Connection)Owner).GetPointFromNumber(pointNumber) : connectionPoint.Location;
			}
		}

		public ConnectionPoint ConnectionPoint
		{
			get
			{
				return (connectionPoint == null) ? ((Connection)Owner).GetConnectionPointFromNumber(pointNumber) : connectionPoint;
			}
		}

		public string ConnectionId
		{
			get
			{
				return ((Connection)Owner).Id;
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
