namespace IxdeRia.Graphics.Patterns
{
    /// <summary>
    /// Pattern tile of diagonal lines, built as a square tile of the given size.
    /// </summary>
    public class DarkUpwardDiagonal : AbstractPattern
    {
        public DarkUpwardDiagonal(float size) : base(size)
        {
        }

        /// <summary>
        /// Thick lines rising from bottom left to top right; the corner pieces join up with the
        /// tiles beside.
        /// </summary>
        public override void Draw(EWCanvas canvas, EWColor foregroundColor, EWColor backgroundColor)
        {
            base.Draw(canvas, foregroundColor, backgroundColor);
            canvas.StrokeColor = foregroundColor;
            canvas.StrokeSize = Width / 4;
            canvas.DrawLine(0, Height, Width, 0);
            canvas.DrawLine(-Width / 2, Height / 2, Width / 2, -Height / 2);
            canvas.DrawLine(Width / 2, Height * 3 / 2, Width * 3 / 2, Height / 2);
        }
    }
}
