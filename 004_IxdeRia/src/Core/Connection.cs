using IxdeRia.Graphics;

namespace IxdeRia.Core
{
    /// <summary>
    /// A line whose ends can be attached to connection points of other figures; an end that is
    /// not attached sits at its free point.
    /// </summary>
    public interface Connection
    {
        ConnectionPoint Start { get; set; }

        ConnectionPoint End { get; set; }

        EWImmutablePoint StartPoint { get; set; }

        EWImmutablePoint EndPoint { get; set; }

        string Id { get; }

        /// <summary>
        /// Point number 1 is the start, 2 the end.
        /// </summary>
        EWImmutablePoint GetPointFromNumber(int aNumber);

        ConnectionPoint GetConnectionPointFromNumber(int aNumber);
    }
}
