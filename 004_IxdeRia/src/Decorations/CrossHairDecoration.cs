/*
 * Foreground decoration that draws a full-width and a full-height line through the mouse position,
 * in view coordinates.
 */
using IxdeRia.Core;
using IxdeRia.Graphics;

namespace IxdeRia.Decorations
{
    public class CrossHairDecoration : DrawingViewDecoration
    {
        private readonly EWColor majorColorDark = new EWColor(0.5f, 0.5f, 0.5f, 0.8f);
        private readonly EWColor majorColorLight = new EWColor(1, 1, 1, 0.8f);

        public CrossHairDecoration() : base(DrawingViewDecorationLevel.FOREGROUND)
        {
        }

        public override void Decorate(DrawingView aView, EWCanvas aViewCanvas, EWCanvas aDrawingCanvas, EWRectangle aViewRectangle, EWRectangle aDrawingRectangle)
        {
            // A 2-wide dark line goes first, then a 1-wide light line on the same path, leaving a
            // light core edged in dark. Drawn in the other order, the wide dark line would cover
            // the light one.
            aViewCanvas.StrokeColor = majorColorDark;
            aViewCanvas.StrokeSize = 2;
            aViewCanvas.DrawLine(0, aView.MouseViewPos.y, aViewCanvas.Width, aView.MouseViewPos.y);
            aViewCanvas.DrawLine(aView.MouseViewPos.x, 0, aView.MouseViewPos.x, aViewCanvas.Height);

            aViewCanvas.StrokeColor = majorColorLight;
            aViewCanvas.StrokeSize = 1;
            aViewCanvas.DrawLine(0, aView.MouseViewPos.y, aViewCanvas.Width, aView.MouseViewPos.y);
            aViewCanvas.DrawLine(aView.MouseViewPos.x, 0, aView.MouseViewPos.x, aViewCanvas.Height);
        }
    }
}
