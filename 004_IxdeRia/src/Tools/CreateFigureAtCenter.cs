using IxdeRia.Core;
using IxdeRia.Graphics;

namespace IxdeRia.Tools
{
	/// <summary>
	/// figureFactory and figureType are readonly, so one tool creates one kind of figure.
	/// </summary>
	public class CreateFigureAtCenter : AbstractCreateFigureTool
	{
		private readonly FigureFactory figureFactory;
		private readonly object figureType;

		public CreateFigureAtCenter(DrawingView aDrawingView, object aFigureType, PointConstrainer aConstrainer = null) : base(aDrawingView, aConstrainer)
		{
			figureType = aFigureType;
			figureFactory = DrawingFactories.Figures;
		}

		public object FigureType => figureType;

		/// <summary>
		/// The figure is made centred where the touch lands, and selected.
		/// </summary>
		public override void StartInteraction(EWPoint aViewPoint, EWPoint aDrawingPoint, EWPoint aConstrainedDrawingPoint)
		{
			this.Figure = figureFactory.CreateFigure(figureType, new EWRectangle(aConstrainedDrawingPoint.x, aConstrainedDrawingPoint.y, 0, 0));
			this.Figure.SetCenter(aConstrainedDrawingPoint);
			DrawingView.AddSelection(this.Figure);
		}
		
		/// <summary>
		/// The figure's centre follows the finger.
		/// </summary>
		public override void DragInteraction(EWPoint aViewPoint, EWPoint aDrawingPoint, EWPoint aConstrainedDrawingPoint, int aPointCount)
		{
			this.Figure.SetCenter(aConstrainedDrawingPoint);
		}
	}
}
