/*
 * Sets the stroke colour of selected Stroked figures, handled as a paint of which only Color is
 * written, and passes each value on to the notifier given at construction.
 */
using Meltetix.Actions;
using IxdeRia.Core;
using IxdeRia.Graphics;

namespace IxdeRia.Actions.Stroke {
    public class SetStrokeColorAction : UndoAwareSelectionValueAction<EWPaint> {

        public SetStrokeColorAction(NotifyingUndoAwareValueAction<EWPaint> aNotifier) : base(aNotifier) {
        }

        protected override EWPaint GetValue(Figure aFigure) {
            return new EWPaint(((Stroked) aFigure).StrokeColor);
        }

        protected override bool IsInstance(Figure aFigure) {
            return aFigure is Stroked;
        }

        protected override void SetValueImpl(Figure aFigure, EWPaint aValue) {
            var vFigure = aFigure as Stroked;
            if (vFigure != null) {
                vFigure.StrokeColor = aValue.Color;
            }
        }

        protected override void RegisterUndo(Figure aFigure, EWPaint aValue) {
            EWPaint vOld = GetValue(aFigure);
            // The old colour is read as a fresh paint before the change, so undo writes back only
            // that colour.
            DoWithUndo(Label, aFigure, _ => SetValueImpl(_, aValue), _ => SetValueImpl(_, vOld));
        }
    }
}
