using IxdeRia.Core;
using IxdeRia.Graphics;

namespace IxdeRia.IO
{
    /// <summary>
    /// Keeps blur, colour and offset of one shadow; all three are readonly and fixed once
    /// constructed.
    /// </summary>
    public class ShadowState
    {
        private readonly float blur;
        private readonly EWColor color;
        private readonly EWSize offset;

        public ShadowState(Shadowed aShadowed)
        {
            blur = aShadowed.ShadowBlur;
            color = aShadowed.ShadowColor;
            offset = aShadowed.ShadowOffset;
        }

        /// <summary>
        /// Two states are one shadow when blur, colour and offset match, so figures with the same
        /// shadow share one filter.
        /// </summary>
        public override bool Equals(object aOther)
        {
            ShadowState vOther = aOther as ShadowState;
            return vOther != null && vOther.blur == blur && vOther.color.ToString() == color.ToString()
                && vOther.offset.Width == offset.Width && vOther.offset.Height == offset.Height;
        }

        public override int GetHashCode()
        {
            return blur.GetHashCode();
        }
    }
}
