using IxdeRia.Figures;

namespace IxdeRia.Core
{
    /// <summary>
    /// A drawing view whose points can be snapped: to whole pixels or points, to the points of
    /// lines and to shapes, each switched on and off by its constrainer's Enabled.
    /// </summary>
    public interface Constrainable
    {
        PixelConstrainer PixelConstrainer { get; }

        LinePointsConstrainer LineConstrainer { get; }

        SnappableShapeConstrainer ShapeConstrainer { get; }
    }
}
