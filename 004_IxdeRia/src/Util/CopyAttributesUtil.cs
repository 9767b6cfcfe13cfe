/*
 * Copies style attributes from one figure to another, one capability at a time. Each group is
 * copied only when both figures implement it, and every value goes through the target's property
 * setters, so setters that record undo, such as those of AbstractShapeFigure, record a step for
 * each value.
 */
using IxdeRia.Core;
using IxdeRia.Graphics;

namespace IxdeRia.Util {
    public static class CopyAttributesUtil {
        /// <summary>
        /// Font and layout values are always copied; the text itself only when aCopyContent is
        /// true.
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

        public static void CopyAttributes(Figure aSource, Figure aTarget) {
            // Angle and pivot ratio are copied only between Rotatable figures, so a figure of any
            // other kind keeps its own.
            if (aSource is Rotatable vSource && aTarget is Rotatable vTarget) {
                vTarget.Rotation = vSource.Rotation;
                vTarget.CenterOfRotationRatio = vSource.CenterOfRotationRatio;
            }
            // Flip state is copied only between AbstractLockableFigure instances.
            if (aSource is AbstractLockableFigure vFrom && aTarget is AbstractLockableFigure vTo) {
                vTo.FlippedHorizontal = vFrom.FlippedHorizontal;
                vTo.FlippedVertical = vFrom.FlippedVertical;
            }

            if (aSource is RoundedCorner && aTarget is RoundedCorner) CopyRoundedCornerAttributes((RoundedCorner)aSource, (RoundedCorner)aTarget);
            if (aSource is Shadowed && aTarget is Shadowed) CopyShadowedAttributes((Shadowed)aSource, (Shadowed)aTarget);
            if (aSource is Stroked && aTarget is Stroked) CopyStrokedAttributes((Stroked)aSource, (Stroked)aTarget);
            if (aSource is Filled && aTarget is Filled) CopyFilledAttributes((Filled)aSource, (Filled)aTarget);
        }

        public static void CopyRoundedCornerAttributes(RoundedCorner aSource, RoundedCorner aTarget) {
            aTarget.CornerRadius = aSource.CornerRadius;
        }

        public static void CopyShadowedAttributes(Shadowed aSource, Shadowed aTarget) {
            aTarget.ShadowVisible = aSource.ShadowVisible;
            aTarget.ShadowColor = aSource.ShadowColor;
            aTarget.ShadowOffset = aSource.ShadowOffset;
            aTarget.ShadowBlurType = aSource.ShadowBlurType;
        }

        public static void CopyStrokedAttributes(Stroked aSource, Stroked aTarget) {
            aTarget.StrokeVisible = aSource.StrokeVisible;
            aTarget.StrokeColor = aSource.StrokeColor;
            aTarget.StrokeSize = aSource.StrokeSize;
            aTarget.StrokeDashPattern = aSource.StrokeDashPattern;
        }

        public static void CopyFilledAttributes(Filled aSource, Filled aTarget) {
            // FillVisible is copied before FillPaint: for an AbstractShapeFigure target, a source
            // paint of type PAINT_TYPE_NULL keeps the target's old paint and turns its fill off,
            // overriding the visibility just copied.
            aTarget.FillVisible = aSource.FillVisible;

            // The source's paint object itself is passed on, not a copy; an AbstractShapeFigure
            // target then shares that one paint object with the source.
            aTarget.FillPaint = aSource.FillPaint;
        }
    }
}
