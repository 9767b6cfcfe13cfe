using IxdeRia.Core;
using IxdeRia.Graphics;

namespace IxdeRia.Figures
{
    /// <summary>
    /// Locator shared by all ovals through INSTANCE.
    /// </summary>
    public class OvalPaintLocator : PaintLocator
    {
        public static readonly OvalPaintLocator INSTANCE;

        public OvalPaintLocator()
        {
        }

        static OvalPaintLocator()
        {
            INSTANCE = new OvalPaintLocator();
        }

        /// <summary>
        /// The paint is laid out in the rectangle the oval is inscribed in.
        /// </summary>
        public EWRectangle Locate(Figure aOwner)
        {
            return aOwner.Bounds;
        }

        public bool NeedsBlur()
        {
            return false;
        }
    }
}
