/*
 * SetOpacity assigns the value and invalidates the background; CopyOpacityAttributesFrom only
 * copies the value and invalidates nothing.
 */
namespace IxdeRia.Core
{
    public static class OpaqueMixin
    {
        public static void SetOpacity(this Opaque aTarget, float aValue)
        {
            aTarget.Opacity = aValue;
            aTarget.InvalidateBackground();
        }

        public static void CopyOpacityAttributesFrom(this Opaque aTarget, Opaque aSource)
        {
            aTarget.Opacity = aSource.Opacity;
        }
    }
}
