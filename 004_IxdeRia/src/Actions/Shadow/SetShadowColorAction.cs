/*
 * Sets the shadow colour of selected Shadowed figures, handled as a paint: GetValue wraps the
 * colour in a new EWPaint, and SetValueImpl keeps only the paint's Color.
 */
using Meltetix.Actions;
using IxdeRia.Core;
using IxdeRia.Graphics;

namespace IxdeRia.Actions.Shadow {
    public class SetShadowColorAction : UndoAwareSelectionValueAction<EWPaint> {

        protected override EWPaint GetValue(Figure aFigure) {
            return new EWPaint(((Shadowed) aFigure).ShadowColor);
        }

        protected override bool IsInstance(Figure aFigure) {
            return aFigure is Shadowed;
        }

        protected override void SetValueImpl(Figure aFigure, EWPaint aValue) {
            var vFigure = aFigure as Shadowed;
            if (vFigure != null) {
                vFigure.ShadowColor = aValue.Color;
            }
        }

        protected override void RegisterUndo(Figure aFigure, EWPaint aValue) {
            // The old colour is wrapped the same way, so undo also goes through SetValueImpl.
            EWPaint vOld = GetValue(aFigure);
            DoWithUndo(Label, aFigure, _ => SetValueImpl(_, aValue), _ => SetValueImpl(_, vOld));
        }
    }
}
