using IxdeRia.Core;
using IxdeRia.Graphics;

namespace IxdeRia.Figures
{
    /// <summary>
    /// Paint locator tied to a figure; INSTANCE is one shared object for the whole program.
    /// </summary>
    public class FigurePaintLocator : PaintLocator
    {
        public static readonly FigurePaintLocator INSTANCE;

        private Figure figure;

        public Figure Figure
        {
            set { this.figure = value; }
        }

        public FigurePaintLocator()
        {
        }

        static FigurePaintLocator()
        {
            INSTANCE = new FigurePaintLocator();
        }

        /// <summary>
        /// The paint is laid out in the bounds of the figure it fills.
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
