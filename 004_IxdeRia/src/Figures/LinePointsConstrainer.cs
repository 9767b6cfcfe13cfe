using IxdeRia.Core;

namespace IxdeRia.Figures
{
    /// <summary>
    /// Point constrainer bound to one drawing view.
    /// </summary>
    public class LinePointsConstrainer : PointConstrainer
    {
        /// <summary>
        /// Snapping distance measured in pixels.
        /// </summary>
        private const float DistanceToSnapInPixels = 12f;

        private readonly DrawingView drawingView;

        public LinePointsConstrainer(DrawingView aDrawingView)
        {
            this.drawingView = aDrawingView;
        }
    }
}
