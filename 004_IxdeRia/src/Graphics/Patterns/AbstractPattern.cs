namespace IxdeRia.Graphics.Patterns
{
    /// <summary>
    /// Base for the fill patterns here; the size overload gives a square tile.
    /// </summary>
    public abstract class AbstractPattern : EWPattern
    {
        protected AbstractPattern(float width, float height) : base(width, height)
        {
        }

        protected AbstractPattern(float size) : base(size)
        {
        }

        /// <summary>
        /// Subclasses override this to paint one tile with the foreground and background colors.
        /// </summary>
        public override void Draw(EWCanvas canvas, EWColor foregroundColor, EWColor backgroundColor)
        {
            canvas.FillColor = backgroundColor;
            canvas.FillRectangle(0, 0, Width, Height);
        }
    }
}
