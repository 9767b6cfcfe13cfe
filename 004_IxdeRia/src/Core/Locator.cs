using IxdeRia.Graphics;

namespace IxdeRia.Core
{
    /// <summary>
    /// Works out a point on a figure, for example where a handle sits.
    /// </summary>
    public interface Locator
    {
        EWImmutablePoint Locate(Figure aOwner);
    }

    /// <summary>
    /// Works out the rectangle a gradient or image fill is laid out in.
    /// </summary>
    public interface PaintLocator
    {
        EWRectangle Locate(Figure aOwner);

        /// <summary>
        /// True when the paint spreads beyond the figure, so a larger area must be repainted.
        /// </summary>
        bool NeedsBlur();
    }
}
