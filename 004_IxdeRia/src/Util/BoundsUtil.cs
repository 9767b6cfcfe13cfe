/*
 * Helpers that apply a translation's moveX and moveY to a figure through Move, or hand a transform
 * stack to a figure cast to Transformable.
 */
using IxdeRia.Core;
using IxdeRia.Graphics;

namespace IxdeRia.Util {
    public static class BoundsUtil {
        public static void Translate(Figure aFigure, TranslationData aData) {
            aFigure.Move(aData.moveX, aData.moveY);
        }

        public static void Transform(Figure aFigure, EWAffineTransformStack aTransform) {
            ((Transformable)aFigure).Transform(aTransform);
        }
    }
}
