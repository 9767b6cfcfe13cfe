/*
 * Shadow setters for a shadowed figure; each assigns one value and invalidates only the
 * background.
 */
using IxdeRia.Graphics;

namespace IxdeRia.Core
{
    public static class ShadowedMixin
    {
        public static void SetShadowOffset(this Shadowed aTarget, EWSize aValue)
        {
            aTarget.ShadowOffset = aValue;
            aTarget.InvalidateBackground();
        }

        public static void SetShadowBlur(this Shadowed aTarget, float aValue)
        {
            aTarget.ShadowBlur = aValue;
            aTarget.InvalidateBackground();
        }

        public static void SetShadowColor(this Shadowed aTarget, EWColor aValue)
        {
            aTarget.ShadowColor = aValue;
            aTarget.InvalidateBackground();
        }

        public static void SetShadowVisible(this Shadowed aTarget, bool aValue)
        {
            aTarget.ShadowVisible = aValue;
            aTarget.InvalidateBackground();
        }

        public static void CopyShadowAttributesFrom(this Shadowed aTarget, Shadowed aSource)
        {
            // Copies the four values without invalidating. The colour is assigned directly,
            // whereas the stroke and text copies call Copy on the target's existing colour.
            aTarget.ShadowOffset = aSource.ShadowOffset;
            aTarget.ShadowBlur = aSource.ShadowBlur;
            aTarget.ShadowColor = aSource.ShadowColor;
            aTarget.ShadowVisible = aSource.ShadowVisible;
        }
    }
}
