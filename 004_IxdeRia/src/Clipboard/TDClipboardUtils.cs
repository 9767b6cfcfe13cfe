using IxdeRia.Core;
using IxdeRia.Figures;
using IxdeRia.Graphics;

namespace IxdeRia.Clipboard
{
    /// <summary>
    /// Helpers that place pasted figures into a drawing view.
    /// </summary>
    public static class TDClipboardUtils
    {
        /// <summary>
        /// The offset for the entire clip is passed by ref so figures of one paste share the same
        /// shift.
        /// </summary>
        public static void InsertPastedFigure(Figure aFigure, DrawingView aDrawingView, float aOffsetX, float aOffsetY,
                                              ref EWPoint aOffsetForEntireClip, EWRectangle aClipBounds, PointConstrainer aConstrainer)
        {
            if (aOffsetForEntireClip == null)
            {
                // The first figure of a paste fixes the shift: the clip's top-left corner, moved by
                // the offset and passed through the constrainer, is where it goes.
                EWPoint vCorner = Constrained(aClipBounds.x + aOffsetX, aClipBounds.y + aOffsetY, aConstrainer);
                aOffsetForEntireClip = new EWPoint(vCorner.x - aClipBounds.x, vCorner.y - aClipBounds.y);
            }
            Insert(aFigure, aDrawingView, aOffsetForEntireClip.x, aOffsetForEntireClip.y);
        }

        /// <summary>
        /// Places the figure at the center of the view, passing points through the constrainer.
        /// </summary>
        public static void InsertPastedFigureCentered(Figure aFigure, DrawingView aDrawingView, PointConstrainer aConstrainer)
        {
            EWRectangle vView = ((StandardDrawingViewDelegate) aDrawingView).ViewBounds;
            EWRectangle vBounds = aFigure.Bounds;
            EWPoint vCorner = Constrained(vView.x + (vView.width - vBounds.width) / 2, vView.y + (vView.height - vBounds.height) / 2, aConstrainer);
            Insert(aFigure, aDrawingView, vCorner.x - vBounds.x, vCorner.y - vBounds.y);
        }

        /// <summary>
        /// Without a constrainer the point is taken as it is.
        /// </summary>
        private static EWPoint Constrained(float x, float y, PointConstrainer aConstrainer)
        {
            return aConstrainer == null ? new EWPoint(x, y) : aConstrainer.ConstrainPoint(x, y);
        }

        /// <summary>
        /// Moves the figure, adds it to the drawing and to the selection.
        /// </summary>
        private static void Insert(Figure aFigure, DrawingView aDrawingView, float dx, float dy)
        {
            aFigure.Move(dx, dy);
            aDrawingView.Drawing.AddFigure(aFigure);
            aDrawingView.AddSelection(aFigure);
        }
    }
}
