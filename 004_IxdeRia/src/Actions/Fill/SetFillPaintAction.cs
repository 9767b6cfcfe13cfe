/*
 * Sets one fill paint on the selected Filled figures via the selection value action base, and also
 * passes each value to the notifier given at construction. swapGradientColors applies one figure's
 * gradient, with its colours exchanged, as a final value.
 */
using Meltetix.Actions;
using IxdeRia.Core;
using IxdeRia.Figures;
using IxdeRia.Graphics;

namespace IxdeRia.Actions.Fill {
    public class SetFillPaintAction : UndoAwareSelectionValueAction<EWPaint> {

        public SetFillPaintAction(NotifyingUndoAwareValueAction<EWPaint> aNotifier) : base(aNotifier) {
        }

        protected override EWPaint GetValue(Figure aFigure) {
            return ((Filled) aFigure).FillPaint;
        }

        protected override bool IsInstance(Figure aFigure) {
            return aFigure is Filled;
        }

        protected override void SetValueImpl(Figure aFigure, EWPaint aValue) {
            var vFigure = aFigure as Filled;
            if (vFigure != null) {
                vFigure.FillPaint = aValue;
            }
        }

        protected override void RegisterUndo(Figure aFigure, EWPaint aValue) {
            EWPaint vOld = GetValue(aFigure);
            DoWithUndo(Label, aFigure, _ => SetValueImpl(_, aValue), _ => SetValueImpl(_, vOld));
        }

        /// <summary>
        /// Sets the figure's gradient fill with its start and end colours swapped, as one undo
        /// step. Other fills are left as they are.
        /// </summary>
        public void swapGradientColors(Figure aFigure) {
            EWGradientPaint vPaint = ((Filled) aFigure).FillPaint as EWGradientPaint;
            if (vPaint != null) {
                // Called with the paint's own angle to get a paint at the same angle, whose
                // colours are then set from the old end and start.
                EWPaint vSwapped = vPaint.changeGradientAngle(vPaint.Angle);
                vSwapped.Color = vPaint.End;
                vSwapped.ColorGradientEndColor = vPaint.Start;
                // The figure is the context, so only it takes the value.
                SetValue(aFigure, vSwapped, true);
            }
        }
    }
}
