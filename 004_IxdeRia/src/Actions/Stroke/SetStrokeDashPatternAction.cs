using Meltetix.Actions;
using IxdeRia.Core;
using MeltetixCommon.Utilities;

namespace IxdeRia.Actions.Stroke {
    /// <summary>
    /// Assigns the array reference itself, so later changes to the caller's array affect the
    /// figure.
    /// </summary>
    public class SetStrokeDashPatternAction : UndoAwareSelectionValueAction<float[]> {

        protected override void SetValueImpl(Figure aFigure, float[] aValue) {
            var vFigure = aFigure as Stroked;
            if (vFigure != null) {
                vFigure.StrokeDashPattern = aValue;
            }
        }

        protected override void RegisterUndo(Figure aFigure, float[] aValue) {
        }
    }
}
