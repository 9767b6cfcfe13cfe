using IxdeRia.Core;
using IxdeRia.Graphics;

namespace IxdeRia.Tools
{
	/// <summary>
	/// Inherits single-point interaction. controlPoint, figureFactory and figureType are protected
	/// and writable by subclasses. The touch sets the polygon's centre and the drag its control
	/// point, whose distance from the centre is half the size.
	/// </summary>
	public class CreatePolygonTool : AbstractCreateFigureTool
	{
		protected EWPoint controlPoint;
		
		protected FigureFactory figureFactory;
		
		protected object figureType;

		private EWPoint center;

		public CreatePolygonTool(DrawingView aDrawingView, object aFigureType, PointConstrainer aConstrainer = null) : base(aDrawingView, aConstrainer)
		{
			figureType = aFigureType;
			figureFactory = DrawingFactories.Figures;
		}
		
		public object FigureType => figureType;

		public override void StartInteraction(EWPoint aViewPoint, EWPoint aDrawingPoint, EWPoint aConstrainedDrawingPoint)
		{
			center = aConstrainedDrawingPoint;
		}
		
		/// <summary>
		/// A control point on the centre leaves no figure.
		/// </summary>
		public override void DragInteraction(EWPoint aViewPoint, EWPoint aDrawingPoint, EWPoint aConstrainedDrawingPoint, int aPointCount)
		{
			controlPoint = aConstrainedDrawingPoint;
			float vRadius = center.GetDistanceTo(controlPoint);
			Figure = null;
			if (vRadius == 0)
			{
				return;
			}
			Figure = figureFactory.CreateFigure(figureType, new EWRectangle(center.x - vRadius, center.y - vRadius, 2 * vRadius, 2 * vRadius));
			DrawingView.AddSelection(Figure);
		}
	}
}
