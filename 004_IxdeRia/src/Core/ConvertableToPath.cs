using System.Collections.Generic;
using IxdeRia.Graphics;
using IxdeRia.Lines;

namespace IxdeRia.Core
{
    /// <summary>
    /// A figure whose outline can be given as a path.
    /// </summary>
    public interface ConvertableToPath
    {
        EWPath ShapeAsPath { get; }
    }

    /// <summary>
    /// A figure that can be turned into a figure of another kind.
    /// </summary>
    public interface ConvertableToOtherFigure
    {
    }

    /// <summary>
    /// A figure that covers an area (a closed shape), as opposed to a line.
    /// </summary>
    public interface AreaAware
    {
    }

    /// <summary>
    /// A figure that shows itself highlighted, for example while a connection is dragged over it.
    /// </summary>
    public interface Highlightable
    {
        bool Highlight { set; }
    }

    /// <summary>
    /// A shape whose centre and corners points are snapped to.
    /// </summary>
    public interface SnappableShape
    {
    }

    /// <summary>
    /// A figure that applies an affine transform to its geometry.
    /// </summary>
    public interface Transformable
    {
        void Transform(EWAffineTransformStack aTransform);
    }

    /// <summary>
    /// An open line figure, with a decoration (such as an arrow head) at each end.
    /// </summary>
    public interface Line
    {
        LineDecoration StartDecoration { get; set; }

        LineDecoration EndDecoration { get; set; }

        float StartDecorationScale { get; set; }

        float EndDecorationScale { get; set; }
    }

    /// <summary>
    /// A figure whose data is loaded after the drawing, from a cache of shared objects.
    /// </summary>
    public interface DeferredLoading
    {
        void LoadDeferredWithData(Dictionary<string, object> aCache);

        void LoadDeferredFromCache(Dictionary<string, object> aCache);
    }
}
