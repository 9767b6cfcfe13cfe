using IxdeRia.Graphics;

namespace IxdeRia.IO
{
    /// <summary>
    /// Keeps the paint of one gradient; the field is readonly, so it can only be assigned in the
    /// constructor.
    /// </summary>
    public class GradientState
    {
        private readonly EWPaint paint;

        public GradientState(EWPaint vPaint)
        {
        }
    }
}
