/*
 * Foreground decoration that draws one figure through a reusable FigureDecorationCanvas and
 * invalidates itself when that figure changes.
 */
using IxdeRia.Core;
using IxdeRia.Graphics;

namespace IxdeRia.Decorations
{
    public class FigureDecoration : DrawingViewDecoration
    {
        private readonly Figure figure;
        private readonly FigureDecorationCanvas canvas = new FigureDecorationCanvas();

        public FigureDecoration(Figure aFigure) : base(DrawingViewDecorationLevel.FOREGROUND)
        {
            figure = aFigure;
            // Subscribed in the constructor, so the figure's events reach this decoration from its
            // creation on.
            figure.FigureEventHandlers += FigureEventHandler;
        }

        public override void Decorate(DrawingView aView, EWCanvas aViewCanvas, EWCanvas aDrawingCanvas, EWRectangle aViewRectangle, EWRectangle aDrawingRectangle)
        {
            // The shared canvas is pointed at the current view and canvases on every call, before
            // the figure draws into it.
            canvas.DrawingView = aView;
            canvas.Setup(aViewCanvas, aDrawingCanvas);
            figure.Draw(canvas, aViewRectangle);
        }

        private void FigureEventHandler(Figure aFigure, FigureEvent aEvent)
        {
            switch (aEvent.EventType)
            {
                // Only CHANGED invalidates; other figure events are ignored.
                case FigureEventType.CHANGED:
                    Invalidate();
                    break;
            }
        }
    }
}
