/*
 * Extension methods for Blendable: SetBlendMode stores the mode and invalidates the figure's
 * background, while CopyBlendableAttributesFrom copies the mode alone and invalidates nothing.
 */
using IxdeRia.Graphics;

namespace IxdeRia.Core {
    public static class BlendableMixin { 
        public static void SetBlendMode(this Blendable aTarget, EWBlendMode aValue) {
            aTarget.BlendMode = aValue;
            aTarget.InvalidateBackground();
        }

        public static void CopyBlendableAttributesFrom(this Blendable aTarget, Blendable aSource) {
            aTarget.BlendMode = aSource.BlendMode;
        }
    }
}
