using IxdeRia.Core;
using IxdeRia.Graphics;

namespace IxdeRia.Tools
{
	/// <summary>
	/// Creates a figure whose centre is where the touch starts and whose size is twice the drag's
	/// distance from it.
	/// </summary>
	public class CreateFigureFromCenterTool : AbstractCreateFigureTool
	{
		/// <summary>
		/// Protected and not readonly, unlike CreateFigureAtCenter, so subclasses can replace the
		/// factory or the type.
		/// </summary>
		protected FigureFactory figureFactory;
		
		protected object figureType;

		private EWPoint center;

		public CreateFigureFromCenterTool(DrawingView aDrawingView, object aFigureType, PointConstrainer aConstrainer = null) : base(aDrawingView, aConstrainer)
		{
			figureType = aFigureType;
			figureFactory = DrawingFactories.Figures;
		}
		
		public object FigureType => this.figureType;

		public override void StartInteraction(EWPoint aViewPoint, EWPoint aDrawingPoint, EWPoint aConstrainedDrawingPoint)
		{
			this.center = aConstrainedDrawingPoint;
		}
		
		/// <summary>
		/// A drag back onto the centre leaves no figure.
		/// </summary>
		public override void DragInteraction(EWPoint aViewPoint, EWPoint aDrawingPoint, EWPoint aConstrainedDrawingPoint, int aPointCount)
		{
			float vRadius = this.center.GetDistanceTo(aConstrainedDrawingPoint);
			this.Figure = null;
			if (vRadius == 0)
			{
				return;
			}
			this.Figure = this.figureFactory.CreateFigure(this.figureType, new EWRectangle(this.center.x - vRadius, this.center.y - vRadius, 2 * vRadius, 2 * vRadius));
			this.DrawingView.AddSelection(this.Figure);
		}
	}
}
