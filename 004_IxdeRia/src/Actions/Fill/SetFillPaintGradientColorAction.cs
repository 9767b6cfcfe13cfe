using IxdeRia.Core;
using IxdeRia.Graphics;

namespace IxdeRia.Actions.Fill {
    public class SetFillPaintGradientColorAction : UndoAwareSelectionValueAction<EWPaint> {
        public SetFillPaintGradientColorAction(NotifyingUndoAwareValueAction<EWPaint> aNotifier) : base(aNotifier) {
        }

        /// <summary>
        /// A paint whose gradient end colour is the fill's, apart from the fill paint.
        /// </summary>
        protected override EWPaint GetValue(Figure aFigure) {
            EWPaint vPaint = new EWPaint(((Filled) aFigure).FillPaint.Color);
            vPaint.ColorGradientEndColor = ((Filled) aFigure).FillPaint.ColorGradientEndColor;
            return vPaint;
        }

        protected override bool IsInstance(Figure aFigure) {
            return aFigure is Filled && ((Filled) aFigure).FillPaint != null;
        }

        protected override void SetValueImpl(Figure aFigure, EWPaint aValue) {
            Filled vFilled = aFigure as Filled;
            if (null != vFilled) {
                // Only the gradient end color is changed, in place on the current paint.
                vFilled.FillPaint.ColorGradientEndColor = aValue.ColorGradientEndColor;
            }
        }

        protected override void RegisterUndo(Figure aFigure, EWPaint aValue) {
            // Undo puts back the gradient end colour the fill had before.
            EWPaint vOld = GetValue(aFigure);
            DoWithUndo(Label, aFigure, _ => SetValueImpl(_, aValue), _ => SetValueImpl(_, vOld));
        }
    }
}
