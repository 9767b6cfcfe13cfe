/*
 * Foreground decoration whose Decorate leaves both canvases untouched, so adding it to a view
 * draws nothing.
 */
using IxdeRia.Core;
using IxdeRia.Graphics;

namespace IxdeRia.Decorations
{
    public class FigureDetailsDecoration : DrawingViewDecoration
    {
        public FigureDetailsDecoration() : base(DrawingViewDecorationLevel.FOREGROUND)
        {
        }

        public override void Decorate(DrawingView aView, EWCanvas aViewCanvas, EWCanvas aDrawingCanvas, EWRectangle aViewRectangle, EWRectangle aDrawingRectangle)
        {
        }
    }
}
