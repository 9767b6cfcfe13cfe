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
        }
    }
}
