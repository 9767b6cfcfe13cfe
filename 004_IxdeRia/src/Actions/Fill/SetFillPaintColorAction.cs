using IxdeRia.Core;
using IxdeRia.Graphics;

namespace IxdeRia.Actions.Fill {
    public class SetFillPaintColorAction : UndoAwareSelectionValueAction<EWPaint> {
        public SetFillPaintColorAction(NotifyingUndoAwareValueAction<EWPaint> aNotifier) : base(aNotifier) {
        }

        /// <summary>
        /// A paint of the fill colour, apart from the fill paint, which the colour is set on.
        /// </summary>
        protected override EWPaint GetValue(Figure aFigure) {
            return new EWPaint(((Filled) aFigure).FillPaint.Color);
        }

        protected override bool IsInstance(Figure aFigure) {
            return aFigure is Filled && ((Filled) aFigure).FillPaint != null;
        }

        protected override void SetValueImpl(Figure aFigure, EWPaint aValue) {
            Filled vFilled = aFigure as Filled;
            if (null != vFilled) {
                // Only the color on the existing paint object is changed, in place.
                vFilled.FillPaint.Color = aValue.Color;
            }
        }

        protected override void RegisterUndo(Figure aFigure, EWPaint aValue) {
            // Undo puts back the colour the fill had before.
            EWPaint vOld = GetValue(aFigure);
            DoWithUndo(Label, aFigure, _ => SetValueImpl(_, aValue), _ => SetValueImpl(_, vOld));
        }
    }
}
