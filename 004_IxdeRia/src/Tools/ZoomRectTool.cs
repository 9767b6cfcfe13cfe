/*
 * Tool that zooms the view onto a rectangle dragged out in drawing coordinates. StartInteraction
 * anchors the rectangle at the press point and shows an unfilled rectangle figure as a view
 * decoration. Each drag passes the point to setTopRightPoint and fits the figure to Area. Ending
 * zooms when the area has width and height, and both ending and cancelling remove the decoration
 * and clear the active flag.
 */
using System;
using IxdeRia.Core;
using IxdeRia.Decorations;
using IxdeRia.Extensions.Updates;
using IxdeRia.Figures;
using IxdeRia.Graphics;

namespace IxdeRia.Tools
{
	public class ZoomRectTool : AbstractSingleInteractionTool
	{
		private readonly FigureDecoration figureDecoration;

		private readonly RectangleFigure selectionFigure;

		/// <summary>
		/// The dragged rectangle in drawing coordinates; its size is negative when dragged up or
		/// to the left.
		/// </summary>
		private readonly EWRectangle selectionRectangle;

		/// <summary>
		/// True between a start and its end or cancel, so an end without a start zooms nothing.
		/// </summary>
		private bool vActive;

		public ZoomRectTool(DrawingView aDrawingView, PointConstrainer aConstrainer = null) : base(aDrawingView, aConstrainer)
		{
			selectionRectangle = new EWRectangle();
			selectionFigure = new RectangleFigure();
			selectionFigure.FillVisible = false;
			figureDecoration = new FigureDecoration(selectionFigure);
		}

		public FigureDecoration SelectionAreaDecoration => figureDecoration;

		public override void StartInteraction(EWPoint aViewPoint, EWPoint aDrawingPoint, EWPoint aConstrainedDrawingPoint)
		{
			vActive = true;
			selectionRectangle.x = aDrawingPoint.x;
			selectionRectangle.y = aDrawingPoint.y;
			selectionRectangle.width = 0;
			selectionRectangle.height = 0;
			DrawingView.AddDecoration(figureDecoration);
		}

		public override void DragInteraction(EWPoint aViewPoint, EWPoint aDrawingPoint, EWPoint aConstrainedDrawingPoint, int aPointCount)
		{
			selectionRectangle.setTopRightPoint(aDrawingPoint);
			selectionFigure.SetBounds(Area);
		}

		/// <summary>
		/// Zooms so the rectangle fills the view, centred; a rectangle with no width or height
		/// zooms nothing. A zoom is nothing to undo.
		/// </summary>
		public override bool EndInteraction(EWPoint aViewPoint, EWPoint aDrawingPoint, EWPoint aConstrainedDrawingPoint, int aPointCount, bool aLastTouch)
		{
			EWRectangle vArea = Area;
			// A click with no drag leaves the size at 0, so no zoom happens. The cast below throws
			// for views of any other kind.
			if (vActive && vArea.width > 0 && vArea.height > 0)
			{
				StandardDrawingViewDelegate vView = (StandardDrawingViewDelegate)DrawingView;
				EWRectangle vVisible = vView.ViewBounds;
				// The smaller of the two ratios makes the whole area fit: an 800 by 600 view and a
				// 200 by 100 area give min(4, 6), so the zoom becomes 4 times the current one.
				vView.ZoomCenteredOnDrawingPoint(vView.Zoom * Math.Min(vVisible.width / vArea.width, vVisible.height / vArea.height), vArea.CenterPoint);
			}
			// Cancelling after every end clears the flag and removes the decoration whether or not
			// a zoom happened.
			CancelInteraction();
			return false;
		}

		public override void CancelInteraction()
		{
			vActive = false;
			DrawingView.RemoveDecoration(figureDecoration);
		}

		private EWRectangle Area
		{
			get
			{
				return EWRectangle.ContainingPoints(selectionRectangle.Location, new EWPoint(selectionRectangle.x + selectionRectangle.width, selectionRectangle.y + selectionRectangle.height));
			}
		}
	}
}
