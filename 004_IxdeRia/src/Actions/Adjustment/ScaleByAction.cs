using System.Collections.Generic;
using IxdeRia.Core;
using IxdeRia.Graphics;

namespace IxdeRia.Actions.Adjustment {
    /// <summary>
    /// Scales the selection using the shared ScaleBy settings in AdjustmentContext: ScaleByX and
    /// ScaleByY are percentages the figures grow by (10 makes them 10% bigger, -10 smaller),
    /// ScaleByX on both axes while proportions are constrained. ScaleSize scales the figures'
    /// bounds about their top-left corner, ScaleAttributes their size-dependent attributes.
    /// </summary>
    public class ScaleByAction : UndoAwareSelectionAction {
        public static readonly ScaleByAction INSTANCE = new ScaleByAction();

        public ScaleByAction() {
        }

        /// <summary>
        /// Scales one figure by aFactor as one undo step on aView.
        /// </summary>
        public void Do(Scalable aTarget, DrawingView aView, float aFactor) {
            InOneStep(aView, () => aTarget.Scale(aFactor, true));
        }

        /// <summary>
        /// Locked figures are left as they are.
        /// </summary>
        protected override void InvokeImpl(DrawingView aDrawingView, List<Figure> aSelectedFigures) {
            float vScaleX = 1 + AdjustmentContext.ScaleByX / 100f;
            float vScaleY = AdjustmentContext.ConstrainProportions ? vScaleX : 1 + AdjustmentContext.ScaleByY / 100f;
            foreach (Figure vFigure in aSelectedFigures) {
                if (vFigure.LockedInDrawing) {
                    continue;
                }
                SizeableFromBounds vSizeable = vFigure as SizeableFromBounds;
                if (AdjustmentContext.ScaleSize && vSizeable != null) {
                    RegisterUndos(vFigure);
                    EWRectangle vBounds = vFigure.Bounds;
                    vSizeable.SetBounds(EWRectangle.FromLTWH(vBounds.x, vBounds.y, vBounds.width * vScaleX, vBounds.height * vScaleY));
                }
                Scalable vScalable = vFigure as Scalable;
                if (AdjustmentContext.ScaleAttributes && vScalable != null) {
                    vScalable.ScaleAttributes(vScaleX, true);
                }
            }
        }
    }
}
