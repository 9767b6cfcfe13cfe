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
    }
}
