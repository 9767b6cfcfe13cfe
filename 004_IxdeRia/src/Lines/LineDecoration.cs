using IxdeRia.Graphics;

namespace IxdeRia.Lines
{
    /// <summary>
    /// What is drawn at the end of a line, such as an arrow head. A decoration is drawn at a tip,
    /// pointing away from the line, and is as long as the size it is given.
    /// </summary>
    public interface LineDecoration
    {
        /// <summary>
        /// The ids of the decorations stored by number: their place in StandardLineDecorations.
        /// </summary>
        const int DECORATION_NONE = 0;
        const int DECORATION_ARROW = 1;
        const int DECORATION_CIRCLE = 3;

        static readonly LineDecoration arrowDecoration = StandardLineDecorations.ARROW;
        static readonly LineDecoration circleDecoration = StandardLineDecorations.CIRCLE;

        int DecorationId();

        /// <summary>
        /// Draws the decoration with its tip at aTip, lying along the line towards aFrom.
        /// </summary>
        void Draw(EWCanvas aCanvas, EWImmutablePoint aTip, EWImmutablePoint aFrom, float aSize);
    }

    /// <summary>
    /// Which end of a line a decoration is for.
    /// </summary>
    public enum LineDecorationType
    {
        Start,
        End,
    }
}
