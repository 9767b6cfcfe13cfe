using System;
using IxdeRia.Graphics;

namespace IxdeRia.Core
{
    /// <summary>
    /// Makes the figures the creation tools draw. A figure type is given as a key (the type's
    /// name in the factory's table) or as the Type itself.
    /// </summary>
    public abstract class FigureFactory
    {
        /// <summary>
        /// Applied to each rectangular figure made, for example to give it the default corner
        /// radius.
        /// </summary>
        public Action<Figure> DefaultRectangularFigure { get; set; }

        /// <summary>
        /// A figure of the given type filling aBounds.
        /// </summary>
        public abstract Figure CreateFigure(object aFigureType, EWRectangle aBounds);

        /// <summary>
        /// A line-like figure of the given type from aStart to aEnd.
        /// </summary>
        public abstract Figure CreateFigure(object aFigureType, EWImmutablePoint aStart, EWImmutablePoint aEnd);
    }
}
