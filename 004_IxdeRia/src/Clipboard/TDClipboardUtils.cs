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
        }

        /// <summary>
        /// Places the figure at the center of the view, passing points through the constrainer.
        /// </summary>
        public static void InsertPastedFigureCentered(Figure aFigure, DrawingView aDrawingView, PointConstrainer aConstrainer)
        {
        }
    }
}
