/*
 * A creation tool whose StartInteraction and DragInteraction do nothing, so no figure is made and
 * the base EndInteraction returns false. figureType is never assigned, so FigureType is null.
 */
using IxdeRia.Core;
using IxdeRia.Graphics;

namespace IxdeRia.Tools
{
	public class CreateFigureAtCenter : AbstractCreateFigureTool
	{
		private readonly FigureFactory figureFactory;
		private readonly object figureType;

		public CreateFigureAtCenter(DrawingView aDrawingView) : base(aDrawingView)
		{
		}

		public object FigureType => figureType;

		public override void StartInteraction(EWPoint aViewPoint, EWPoint aDrawingPoint, EWPoint aConstrainedDrawingPoint)
		{
		}
		
		public override void DragInteraction(EWPoint aViewPoint, EWPoint aDrawingPoint, EWPoint aConstrainedDrawingPoint, int aPointCount)
		{
		}
	}
}
