using IxdeRia.Graphics;

namespace IxdeRia.Core
{
    /// <summary>
    /// A figure that can cast a shadow. ShadowedMixin holds the setters that repaint.
    /// </summary>
    public interface Shadowed
    {
        bool ShadowVisible { get; set; }

        EWSize ShadowOffset { get; set; }

        float ShadowBlur { get; set; }

        EWColor ShadowColor { get; set; }

        /// <summary>
        /// Whether the shadow falls outside the shape or inside it.
        /// </summary>
        ShadowType ShadowBlurType { get; set; }

        void InvalidateBackground();
    }
}
