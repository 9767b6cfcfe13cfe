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
            paint = vPaint;
        }

        /// <summary>
        /// Two states are one gradient when they keep the same paint, so a paint shared by
        /// several figures is defined once.
        /// </summary>
        public override bool Equals(object aOther)
        {
            GradientState vOther = aOther as GradientState;
            return vOther != null && vOther.paint == paint;
        }

        public override int GetHashCode()
        {
            return paint == null ? 0 : paint.GetHashCode();
        }
    }
}
