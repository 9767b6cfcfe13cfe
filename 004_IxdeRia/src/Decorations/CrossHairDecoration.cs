using IxdeRia.Core;
using IxdeRia.Graphics;

namespace IxdeRia.Decorations
{
    /// <summary>
    /// Overlay that draws crosshair lines through the mouse position across the whole view.
    /// </summary>
    public class CrossHairDecoration : DrawingViewDecoration
    {
        private readonly EWColor majorColorDark = new EWColor(0.5f, 0.5f, 0.5f, 0.8f);
        private readonly EWColor majorColorLight = new EWColor(1, 1, 1, 0.8f);

        public CrossHairDecoration() : base(DrawingViewDecorationLevel.FOREGROUND)
        {
        }

        public override void Decorate(DrawingView aView, EWCanvas aViewCanvas, EWCanvas aDrawingCanvas, EWRectangle aViewRectangle, EWRectangle aDrawingRectangle)
        {
            // A 2-pixel dark line is drawn first and a 1-pixel light line over it, so the
            // crosshair shows on both light and dark backgrounds.
            aViewCanvas.SetStrokePaint(majorColorDark);
            aViewCanvas.SetStrokeSize(2);
            aViewCanvas.DrawLine(0, aView.MouseViewPos.Y, aViewCanvas.Width, aView.MouseViewPos.Y);
            aViewCanvas.DrawLine(aView.MouseViewPos.X, 0, aView.MouseViewPos.X, aViewCanvas.Height);

            aViewCanvas.SetStrokePaint(majorColorLight);
            aViewCanvas.SetStrokeSize(1);
            aViewCanvas.DrawLine(0, aView.MouseViewPos.Y, aViewCanvas.Width, aView.MouseViewPos.Y);
            aViewCanvas.DrawLine(aView.MouseViewPos.X, 0, aView.MouseViewPos.X, aViewCanvas.Height);
        }
    }
}
