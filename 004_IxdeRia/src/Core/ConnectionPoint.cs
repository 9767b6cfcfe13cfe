using IxdeRia.Figures;
using IxdeRia.Graphics;

namespace IxdeRia.Core
{
    /// <summary>
    /// A point on a figure that a connection end can be attached to. Its location follows the
    /// figure.
    /// </summary>
    public interface ConnectionPoint
    {
        /// <summary>
        /// The point that stands for an end attached to nothing.
        /// </summary>
        static readonly ConnectionPoint Undefined = new CloneConnectionPoint(null, new EWImmutablePoint(0, 0));

        /// <summary>
        /// The figure the point lies on.
        /// </summary>
        Figure Figure { get; }

        /// <summary>
        /// Where the point is now, in drawing coordinates.
        /// </summary>
        EWImmutablePoint Location { get; }

        bool Enabled { get; }

        Figure Owner => Figure;

        float X => Location.x;

        float Y => Location.y;

        /// <summary>
        /// A point on the same figure as aPoint, fixed at (x, y).
        /// </summary>
        static ConnectionPoint ConnectionPointWith(ConnectionPoint aPoint, float x, float y)
        {
            return new CloneConnectionPoint(aPoint.Figure, new EWImmutablePoint(x, y));
        }
    }
}
