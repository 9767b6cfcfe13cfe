using IxdeRia.Graphics;

namespace IxdeRia.Core
{
    /// <summary>
    /// A figure drawn with a blend mode.
    /// </summary>
    public interface Blendable
    {
        EWBlendMode BlendMode { get; set; }

        void InvalidateBackground();
    }
}
