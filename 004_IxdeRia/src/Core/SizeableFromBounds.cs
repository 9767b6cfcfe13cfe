using IxdeRia.Graphics;

namespace IxdeRia.Core
{
    /// <summary>
    /// A figure resized by giving it new bounds; the bounds handles work on it.
    /// </summary>
    public interface SizeableFromBounds
    {
        EWRectangle Bounds { get; }

        void SetBounds(EWRectangle aBounds);
    }

    /// <summary>
    /// A figure resized by giving it a new size, keeping its origin.
    /// </summary>
    public interface SizeableFromSize
    {
        void SetSize(EWSize aSize);
    }

    /// <summary>
    /// A figure resized about its centre by moving a control point.
    /// </summary>
    public interface SizeableFromCenter
    {
        /// <summary>
        /// Point 0 is the centre; the others are the control points the handles sit on.
        /// </summary>
        EWImmutablePoint GetPoint(int aPointNumber);

        /// <summary>
        /// Moves the control point to aPoint, given relative to the centre.
        /// </summary>
        void SetCenterRelativeControlPoint(EWImmutablePoint aPoint);
    }
}
