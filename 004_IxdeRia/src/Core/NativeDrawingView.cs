using IxdeRia.Graphics;

namespace IxdeRia.Core
{
    /// <summary>
    /// What the platform view gives a drawing view delegate: its native object, canvas, size,
    /// redraw requests and scrolling.
    /// </summary>
    public interface NativeDrawingView
    {
        object NativeView { get; }

        EWCanvas Canvas { get; }

        EWRectangle Bounds { get; }

        /// <summary>
        /// Asks the platform to redraw the whole view.
        /// </summary>
        void SetNeedsDisplay();

        void ScrollBy(float dx, float dy);
    }
}
