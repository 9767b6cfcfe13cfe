using IxdeRia.Graphics;

namespace IxdeRia.Handles
{
    /// <summary>
    /// A handle that stands on a point connections can be made at; ConnectionId names the figure.
    /// </summary>
    public interface ConnectionPointHandle
    {
        string ConnectionId { get; }
    }

    /// <summary>
    /// A handle that can be moved by an offset or to a point; aFirst marks the first move of a
    /// gesture.
    /// </summary>
    public interface MoveableHandle
    {
        void MoveBy(float x, float y, bool aFirst);

        void MoveTo(EWImmutablePoint aPoint, bool aFirst);
    }

    /// <summary>
    /// What a path handle stands on: the start of the path, an anchor point, or a control point.
    /// </summary>
    public enum PathPointType
    {
        Start,
        Anchor,
        ControlPoint,
    }

    /// <summary>
    /// Which segment a control point's line runs to: the previous or the next.
    /// </summary>
    public enum PathHandleControLine
    {
        CONTROL_LINE_PREVIOUS,
        CONTROL_LINE_NEXT,
    }
}
