using System;
using IxdeRia.Actions;
using IxdeRia.Core;
using IxdeRia.Figures;
using IxdeRia.Graphics;

namespace IxdeRia.Tools
{
	/// <summary>
	/// The kinds of connection the connection tool draws: a straight line, or a path with an
	/// elbow or with right angles.
	/// </summary>
	public enum ConnectionType
	{
		STRAIGHT,
		ELBOW,
		ORTHOGONAL,
	}

	/// <summary>
	/// connectionType is readonly, so it is fixed for each tool. connectionPoint and highlighted
	/// can change between calls.
	/// </summary>
	public class CreateConnectionTool : AbstractCreateFigureTool
	{
		private readonly ConnectionType connectionType;
		private readonly bool specifiedType;
		/// <summary>
		/// Where the end would attach: the connection point nearest the drag on the figure under
		/// it, or null.
		/// </summary>
		private ConnectionPoint connectionPoint;
		private Connectable highlighted;
		private ConnectionPoint startConnectionPoint;
		private EWPoint startPoint;

		public CreateConnectionTool(DrawingView aDrawingView, ConnectionType aConnectionType, PointConstrainer aConstrainer = null) : base(aDrawingView, aConstrainer)
		{
			connectionType = aConnectionType;
			specifiedType = true;
		}
		
		protected Connection ConnectionFigure
		{
			get
			{
				return (Connection)Figure;
			}
			set
			{
				Figure = (Figure)value;
			}
		}

		/// <summary>
		/// A touch on a figure that can be connected to starts at its nearest connection point.
		/// </summary>
		public override void StartInteraction(EWPoint aViewPoint, EWPoint aDrawingPoint, EWPoint aConstrainedDrawingPoint)
		{
			startConnectionPoint = ConnectionPointAt(aConstrainedDrawingPoint, 1);
			startPoint = startConnectionPoint == null ? aConstrainedDrawingPoint : new EWPoint(startConnectionPoint.Location);
		}
		
		/// <summary>
		/// The connection is made anew from the start to the drag, which snaps to the nearest
		/// connection point of a figure under it; that figure is highlighted.
		/// </summary>
		public override void DragInteraction(EWPoint aViewPoint, EWPoint aDrawingPoint, EWPoint aConstrainedDrawingPoint, int aPointCount)
		{
			connectionPoint = ConnectionPointAt(aConstrainedDrawingPoint, 2);
			SetHighlighted(connectionPoint == null ? null : (Connectable)connectionPoint.Figure);
			EWImmutablePoint vEnd = connectionPoint == null ? aConstrainedDrawingPoint : connectionPoint.Location;
			ConnectionFigure = (Connection)DrawingFactories.Figures.CreateFigure(FigureTypeOf(connectionType), startPoint, vEnd);
			DrawingView.AddSelection(Figure);
		}

		/// <summary>
		/// Adding the connection and attaching its ends is one undo step.
		/// </summary>
		public override void RegisterUndoAction()
		{
			Connection vConnection = ConnectionFigure;
			ConnectionPoint vStart = startConnectionPoint;
			ConnectionPoint vEnd = connectionPoint;
			SetHighlighted(null);
			UndoAwareSelectionAction.InOneStep(DrawingView, () =>
			{
				base.RegisterUndoAction();
				if (vStart != null)
				{
					vConnection.Start = vStart;
				}
				if (vEnd != null)
				{
					vConnection.End = vEnd;
				}
			});
		}

		public override void CancelInteractionIgnoringUndo()
		{
			SetHighlighted(null);
			base.CancelInteractionIgnoringUndo();
		}

		private ConnectionPoint ConnectionPointAt(EWImmutablePoint aPoint, int aPointNumber)
		{
			Figure vFigure;
			Handle vHandle;
			DrawingView.Drawing.FindSelectableItems(aPoint, DrawingView.Zoom, out vFigure, out vHandle);
			return vFigure is Connectable && vFigure != Figure ? new EndPointLocator(aPointNumber).ReferencePoint(vFigure, aPoint) : null;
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

		private static Type FigureTypeOf(ConnectionType aConnectionType)
		{
			switch (aConnectionType)
			{
				case ConnectionType.ELBOW:
					return typeof(ElbowLineConnectionFigure);
				case ConnectionType.ORTHOGONAL:
					return typeof(OrthoginalLineConnectionFigure);
				default:
					return typeof(LineConnectionFigure);
			}
		}
	}
}
