namespace IxdeRia.Graphics.Patterns
{
    /// <summary>
    /// Grid fill pattern whose square tile has the given size.
    /// </summary>
    public class LargeGrid : AbstractPattern
    {
        public LargeGrid(float size) : base(size)
        {
        }

        /// <summary>
        /// One line along the top and one down the left of each tile, so the tiles form a grid.
        /// </summary>
        public override void Draw(EWCanvas canvas, EWColor foregroundColor, EWColor backgroundColor)
        {
            base.Draw(canvas, foregroundColor, backgroundColor);
            canvas.StrokeColor = foregroundColor;
            canvas.StrokeSize = 1;
            canvas.DrawLine(0, 0.5f, Width, 0.5f);
            canvas.DrawLine(0.5f, 0, 0.5f, Height);
        }
    }
}
