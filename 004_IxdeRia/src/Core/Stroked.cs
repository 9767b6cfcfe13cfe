using IxdeRia.Graphics;

namespace IxdeRia.Core
{
    /// <summary>
    /// A figure with an outline. StrokedMixin holds the setters that repaint.
    /// </summary>
    public interface Stroked
    {
        EWColor StrokeColor { get; set; }

        float StrokeSize { get; set; }

        EWLineCap LineCap { get; set; }

        EWLineJoin LineJoin { get; set; }

        float MiterLimit { get; set; }

        float[] StrokeDashPattern { get; set; }

        bool StrokeVisible { get; set; }

        /// <summary>
        /// The stroke object handed to the canvas; rebuilt by the StrokedMixin setters.
        /// </summary>
        DrawingStroke DrawingStroke { get; set; }

        void Invalidate();

        void InvalidateBackground();
    }

    /// <summary>
    /// A stroked closed shape, whose stroke can sit inside, on or outside its outline.
    /// </summary>
    public interface StrokedShape : Stroked
    {
        EWStrokeLocation StrokeLocation { get; set; }
    }
}
