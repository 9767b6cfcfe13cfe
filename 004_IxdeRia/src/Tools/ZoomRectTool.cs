using IxdeRia.Commands;
using IxdeRia.Core;
using IxdeRia.Decorations;
using IxdeRia.Extensions.Updates;
using IxdeRia.Figures;
using IxdeRia.Graphics;

namespace IxdeRia.Tools
{
	/// <summary>
	/// Tool that zooms the view to a rectangle dragged by the user.
	/// </summary>
	public class ZoomRectTool : AbstractSingleInteractionTool
	{
		private readonly FigureDecoration figureDecoration;

		private readonly RectangleFigure selectionFigure;

		private readonly EWRectangle selectionRectangle;

		/// <summary>
		/// True while a drag is in progress.
		/// </summary>
		private bool vActive;

		/// <summary>
		/// The decoration that draws the selection rectangle during the drag.
		/// </summary>
		public FigureDecoration SelectionAreaDecoration => figureDecoration;

		public override void StartInteraction(EWPoint aViewPoint, EWPoint aDrawingPoint, EWPoint aConstrainedDrawingPoint)
		{
		}

		public override void DragInteraction(EWPoint aViewPoint, EWPoint aDrawingPoint, EWPoint aConstrainedDrawingPoint, int aPointCount)
		{
		}

		public override void CancelInteraction()
		{
		}
	}
}
