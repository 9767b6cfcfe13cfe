using IxdeRia.Core;
using IxdeRia.Figures;
using IxdeRia.Graphics;

namespace IxdeRia.Handles
{
	/// <summary>
	/// Handle on one end or point of a connection that can be dropped onto a connectable figure.
	/// </summary>
	public class ConnectionHandle : Handle, ConnectionPointHandle
	{

		private readonly int pointNumber;
		private ConnectionPoint connectionPoint;
		private Connectable highlighted;
		/// <summary>
		/// Connection held when the drag began, so undo can restore the old link.
		/// </summary>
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
				// While a drag holds a connection point, the handle sits there; otherwise it sits
				// on the connection's own numbered point.
				return (connectionPoint == null) ? ((Connection)Owner).GetPointFromNumber(pointNumber) : connectionPoint.Location;
			}
		}

		public ConnectionPoint ConnectionPoint
		{
			get
			{
				// Falls back to what the connection stores for this point number when no drag is
				// holding one.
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
			startConnection = OwnerAsConnection.GetConnectionPointFromNumber(pointNumber);
			startPoint = new EWPoint(OwnerAsConnection.GetPointFromNumber(pointNumber));
			connectionPoint = null;
		}

		/// <summary>
		/// Over a figure that can be connected to, the handle sits on that figure's nearest
		/// connection point, and the figure is highlighted; elsewhere the end follows the drag.
		/// </summary>
		public override void DragInteraction(EWImmutablePoint aPoint, EWImmutablePoint aLastPoint, DrawingView aDrawingView, int aPointCount)
		{
			Figure vFigure = null;
			Handle vHandle;
			if (aDrawingView != null && aDrawingView.Drawing != null)
			{
				aDrawingView.Drawing.FindSelectableItems(aPoint, aDrawingView.Zoom, out vFigure, out vHandle);
			}
			Connectable vConnectable = vFigure == Owner ? null : vFigure as Connectable;
			SetHighlighted(vConnectable);
			connectionPoint = vConnectable == null ? null : new EndPointLocator(pointNumber).ReferencePoint(vFigure, aPoint);
			if (connectionPoint == null)
			{
				if (pointNumber == 1)
				{
					OwnerAsConnection.StartPoint = aPoint;
				}
				else
				{
					OwnerAsConnection.EndPoint = aPoint;
				}
			}
		}

		/// <summary>
		/// Attaches the end to the connection point the drag ended on; undo puts back the
		/// attachment and point the end had before.
		/// </summary>
		public override void RegisterUndoAction()
		{
			SetHighlighted(null);
			ConnectionPoint vStartConnection = startConnection;
			EWPoint vStartPoint = startPoint;
			bool vStart = pointNumber == 1;
			if (connectionPoint != null)
			{
				if (vStart)
				{
					OwnerAsConnection.Start = connectionPoint;
				}
				else
				{
					OwnerAsConnection.End = connectionPoint;
				}
				connectionPoint = null;
			}
			Owner.RegisterUndo(OwnerAsConnection, _ =>
			{
				if (vStart)
				{
					_.StartPoint = vStartPoint;
					_.Start = vStartConnection;
				}
				else
				{
					_.EndPoint = vStartPoint;
					_.End = vStartConnection;
				}
			});
		}

		private void SetHighlighted(Connectable aConnectable)
		{
			if (highlighted != aConnectable && highlighted is Highlightable)
			{
				((Highlightable)highlighted).Highlight = false;
			}
			highlighted = aConnectable;
			if (highlighted is Highlightable)
			{
				((Highlightable)highlighted).Highlight = true;
			}
		}
	}
}
