using IxdeRia.Core;
using IxdeRia.Graphics;

namespace IxdeRia.Util {
    public static class CopyAttributesUtil {
        /// <summary>
        /// The text content is copied only when the caller asks for it; by default only the styling
        /// is copied.
        /// </summary>
        public static void CopyTextualAttributes(Textual aSource, Textual aTarget, bool aCopyContent = false) {
            aTarget.FontName = aSource.FontName;
            aTarget.FontSize = aSource.FontSize;
            aTarget.TextFontColor = aSource.TextFontColor;
            aTarget.Margin = aSource.Margin;
            aTarget.VerticalAlignment = aSource.VerticalAlignment;
            aTarget.HorizontalAlignment = aSource.HorizontalAlignment;
            if (aCopyContent) {
                aTarget.TextContent = aSource.TextContent;
            }
        }

        /// <summary>
        /// Rotation settings go first, then the corner, shadow, stroke and fill attributes. Each
        /// setter in the target may register its own undo entry.
        /// </summary>
        public static void CopyAttributes(Figure aSource, Figure aTarget) {
            aTarget.Rotation = aSource.Rotation;
            aTarget.FlippedHorizontal = aSource.FlippedHorizontal;
            aTarget.FlippedVertical = aSource.FlippedVertical;
            aTarget.CenterOfRotationRatio = aSource.CenterOfRotationRatio;

            CopyRoundedCornerAttributes(aSource, aTarget);
            CopyShadowedAttributes(aSource, aTarget);
            CopyStrokedAttributes(aSource, aTarget);
            CopyFilledAttributes(aSource, aTarget);
        }

        public static void CopyRoundedCornerAttributes(RoundedCorner aSource, RoundedCorner aTarget) {
            aTarget.Roundedness = aSource.Roundedness;
        }

        public static void CopyShadowedAttributes(Shadowed aSource, Shadowed aTarget) {
            aTarget.Shadowed = aSource.Shadowed;
            aTarget.ShadowColor = aSource.ShadowColor;
            aTarget.ShadowOffset = aSource.ShadowOffset;
            aTarget.ShadowBlurType = aSource.ShadowBlurType;
        }

        public static void CopyStrokedAttributes(Stroked aSource, Stroked aTarget) {
            aTarget.Stroked = aSource.Stroked;
            aTarget.StrokeColor = aSource.StrokeColor;
            aTarget.StrokeWidth = aSource.StrokeWidth;
            aTarget.StrokeStyle = aSource.StrokeStyle;
        }

        public static void CopyFilledAttributes(Filled aSource, Filled aTarget) {
            // Only the fill paint reference is assigned; the shared paint object is not copied.
            aTarget.Filled = aSource.Filled;

            aTarget.FillPaint = aSource.FillPaint;
        }
    }
}
