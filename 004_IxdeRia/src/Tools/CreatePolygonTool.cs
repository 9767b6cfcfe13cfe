using IxdeRia.Core;
using IxdeRia.Geom;
using IxdeRia.Graphics;

namespace IxdeRia.Tools
{
	/// <summary>
	/// Inherits single-point interaction. controlPoint, figureFactory and figureType are protected
	/// and writable by subclasses.
	/// </summary>
	public class CreatePolygonTool : AbstractCreateFigureTool
	{
		protected EWPoint controlPoint;
		
		protected FigureFactory figureFactory;
		
		protected object figureType;
		
		public object FigureType => figureType;

		public override void StartInteraction(EWPoint aViewPoint, EWPoint aDrawingPoint, EWPoint aConstrainedDrawingPoint)
		{
		}
		
		public override void DragInteraction(EWPoint aViewPoint, EWPoint aDrawingPoint, EWPoint aConstrainedDrawingPoint, int aPointCount)
		{
		}
	}
}
