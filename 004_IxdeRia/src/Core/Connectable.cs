using System.Collections.Generic;

namespace IxdeRia.Core
{
    /// <summary>
    /// A figure that connections can attach to at its connection points.
    /// </summary>
    public interface Connectable
    {
        IEnumerable<ConnectionPoint> ConnectionPoints { get; }

        string Id { get; }
    }
}
