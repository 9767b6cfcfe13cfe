/*
 * Creates a line figure between the point where a touch starts and where it is dragged. On each
 * drag the factory builds a new figure from the two points and selects it, using the constrained
 * point when there is one and the raw drawing point otherwise.
 */
using IxdeRia;
using IxdeRia.Core;
using IxdeRia.Figures;
using IxdeRia.Graphics;

namespace IxdeRia.Tools {

    public class CreateLineTool : AbstractCreateFigureTool {
        private readonly FigureFactory figureFactory;
        private readonly object figureType;
        private EWPoint point1 = new EWPoint();
        private EWPoint point2 = new EWPoint();

        public CreateLineTool(DrawingView aDrawingView, object aFigureType, PointConstrainer aConstrainer = null) : base(aDrawingView, aConstrainer) {
            this.figureType = aFigureType;
			this.figureFactory = DrawingFactories.Figures;
        }
        
		public override void StartInteraction(EWPoint aViewPoint, EWPoint aDrawingPoint, EWPoint aConstrainedDrawingPoint) {
			if (aConstrainedDrawingPoint == null) {
				// Without a constrainer result the raw drawing point is used.
				aConstrainedDrawingPoint = aDrawingPoint;
			}
			this.point1 = aConstrainedDrawingPoint;
		}

		public override void DragInteraction(EWPoint aViewPoint, EWPoint aDrawingPoint, EWPoint aConstrainedDrawingPoint, int aPointCount) {
			// Cleared before the new figure is built, so Figure never holds the previous drag's
			// line while this one is being made.
			this.Figure = null;
			if (aConstrainedDrawingPoint == null) {
				aConstrainedDrawingPoint = aDrawingPoint;
			}
            this.point2 = aConstrainedDrawingPoint;
			// The start point stays fixed for the whole interaction; only the second point follows
			// the drag.
			this.Figure = this.figureFactory.CreateFigure(this.figureType, this.point1, this.point2);
            this.DrawingView.AddSelection(this.Figure);
		}
	}
}
