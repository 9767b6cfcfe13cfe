using IxdeRia.Core;

namespace IxdeRia.Actions {
    /// <summary>
    /// Common base for actions that move or resize the selection; it adds nothing to
    /// UndoAwareSelectionAction.
    /// </summary>
    public abstract class UndoAwareMoveOrResizeAction : UndoAwareSelectionAction {

        protected UndoAwareMoveOrResizeAction() {
        }
    }
}
