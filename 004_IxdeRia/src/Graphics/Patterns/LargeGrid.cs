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

        public override void Draw(EWCanvas canvas, EWColor foregroundColor, EWColor backgroundColor)
        {
        }
    }
}
