using System;
using IxdeRia.Graphics;

namespace IxdeRia.Core
{
    /// <summary>
    /// Point constrainer that is tied to a single drawing view.
    /// </summary>
    public class PixelConstrainer : PointConstrainer
    {
        private readonly DrawingView drawingView;

        public PixelConstrainer(DrawingView aDrawingView)
        {
            drawingView = aDrawingView;
            // Snaps to the nearest whole pixel of the view at its current zoom.
            ConstrainImpl = p =>
            {
                float vZoom = drawingView.Zoom > 0 ? drawingView.Zoom : 1;
                return new EWPoint((float)Math.Round(p.x * vZoom) / vZoom, (float)Math.Round(p.y * vZoom) / vZoom);
            };
        }
    }
}
