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
        }
    }
}
