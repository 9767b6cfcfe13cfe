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

        public override void Draw(EWCanvas canvas, EWColor foregroundColor, EWColor backgroundColor)
        {
        }
    }
}
