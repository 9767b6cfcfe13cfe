/*
 * Snaps a point to the nearest end of any line in the view's drawing, within 12 screen pixels
 * converted to drawing units through the zoom.
 */
using System.Linq;
using IxdeRia.Core;
using IxdeRia.Graphics;

namespace IxdeRia.Figures
{
    public class LinePointsConstrainer : PointConstrainer
    {
        private const float DistanceToSnapInPixels = 12f;

        private readonly DrawingView drawingView;

        public LinePointsConstrainer(DrawingView aDrawingView)
        {
            this.drawingView = aDrawingView;
            // Snaps to the nearest end of a line in the drawing that lies within the snapping
            // distance on screen.
            ConstrainImpl = p =>
            {
                // A zoom of 2 gives a limit of 6 drawing units; a zoom of 0 or less falls back to
                // 12.
                float vLimit = DistanceToSnapInPixels / (drawingView.Zoom > 0 ? drawingView.Zoom : 1);
                EWImmutablePoint vBest = p;
                if (drawingView.Drawing != null)
                {
                    foreach (AbstractLineFigure vLine in drawingView.Drawing.AllFigures.OfType<AbstractLineFigure>())
                    {
                        for (int i = 1; i <= 2; i++)
                        {
                            EWImmutablePoint vEnd = vLine.GetPointFromNumber(i);
                            float vDistance = vEnd.GetDistanceTo(p);
                            // The limit shrinks to each match, so the closest end wins; at equal
                            // distance the later end wins because the test uses <=.
                            if (vDistance <= vLimit)
                            {
                                vLimit = vDistance;
                                vBest = vEnd;
                            }
                        }
                    }
                }
                // With no drawing, or no line end within range, p comes back unchanged.
                return vBest;
            };
        }
    }
}
