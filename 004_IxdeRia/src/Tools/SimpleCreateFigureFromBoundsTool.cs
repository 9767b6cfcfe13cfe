using IxdeRia;
using IxdeRia.Core;
using IxdeRia.Figures;
using IxdeRia.Graphics;

namespace IxdeRia.Tools {

    public class SimpleCreateFigureFromBoundsTool : AbstractCreateFigureTool {
        private readonly EWRectangle bounds = new EWRectangle();
        private readonly FigureFactory figureFactory;
        private readonly object figureType;

        public SimpleCreateFigureFromBoundsTool(DrawingView aDrawingView, object aFigureType) : base(aDrawingView) {
            this.figureType = aFigureType;
			this.figureFactory = DrawingFactories.Figures;
        }
        
		public object FigureType {
			get  {
                return this.figureType;
			}
		}

		/// <summary>
		/// Only the origin is set here. A null drawing point keeps the previous origin.
		/// </summary>
		public override void StartInteraction(EWPoint aViewPoint, EWPoint aDrawingPoint, EWPoint aConstrainedDrawingPoint) {
			if (aDrawingPoint != null) {
				this.bounds.x = aDrawingPoint.x;
				this.bounds.y = aDrawingPoint.y;
			}
		}

		/// <summary>
		/// Width and height are signed offsets from the start point. For example, a start at
		/// (10,10) dragged to (4,30) gives width -6 and height 20.
		/// </summary>
		public override void DragInteraction(EWPoint aViewPoint, EWPoint aDrawingPoint, EWPoint aConstrainedDrawingPoint, int aPointCount) {
			this.bounds.width = aDrawingPoint.x - this.bounds.x;
			this.bounds.height = aDrawingPoint.y - this.bounds.y;
			this.Figure = null;
			// A drag back onto the start point leaves Figure null. A zero width with a nonzero
			// height still creates a figure.
			if (this.bounds.width == 0 && this.bounds.height == 0) {
				return;
			}
			
			// A new figure is built on every drag step and added to the selection.
			this.Figure = this.figureFactory.CreateFigure(this.figureType, this.bounds);
                
            this.DrawingView.AddSelection(this.Figure);
		}
	}
}
