using IxdeRia.Core;
using IxdeRia.Geom;
using IxdeRia.Graphics;

namespace IxdeRia.Tools
{
	public class CreateFigureFromCenterTool : AbstractCreateFigureTool
	{
		/// <summary>
		/// Protected and not readonly, unlike CreateFigureAtCenter, so subclasses can replace the
		/// factory or the type.
		/// </summary>
		protected FigureFactory figureFactory;
		
		protected object figureType;
		
		public object FigureType => this.figureType;

		public override void StartInteraction(EWPoint aViewPoint, EWPoint aDrawingPoint, EWPoint aConstrainedDrawingPoint)
		{
		}
		
		public override void DragInteraction(EWPoint aViewPoint, EWPoint aDrawingPoint, EWPoint aConstrainedDrawingPoint, int aPointCount)
		{
		}
	}
}
