using Meltetix.Actions;
using IxdeRia.Core;

namespace IxdeRia.Actions.Shadow {
    /// <summary>
    /// Toggles shadow visibility on Shadowed figures only.
    /// </summary>
    public class SetShadowVisibleAction : UndoAwareSelectionValueAction<bool> {

        protected override void SetValueImpl(Figure aFigure, bool aValue) {
            var vFigure = aFigure as Shadowed;
            if (vFigure != null) {
                vFigure.ShadowVisible = aValue;
            }
        }

        protected override void RegisterUndo(Figure aFigure, bool aValue) {
        }
    }
}
