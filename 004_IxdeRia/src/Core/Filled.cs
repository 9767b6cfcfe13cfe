using IxdeRia.Graphics;

namespace IxdeRia.Core
{
    /// <summary>
    /// A figure with a fill: paint, visibility and the gradient geometry the paint is laid out
    /// with. FilledMixin holds the setters that repaint.
    /// </summary>
    public interface Filled
    {
        EWPaint FillPaint { get; set; }

        /// <summary>
        /// Sets the fill to a plain colour.
        /// </summary>
        EWColor FillColor { set; }

        bool FillVisible { get; set; }

        float FillAngle { get; set; }

        EWImmutablePoint FillStartPoint { get; set; }

        EWImmutablePoint FillEndPoint { get; set; }

        PaintLocator FillPaintLocator { get; }

        void InvalidateBackground();
    }
}
