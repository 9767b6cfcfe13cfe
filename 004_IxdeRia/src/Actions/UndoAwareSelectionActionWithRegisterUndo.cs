using System.Collections.Generic;
using Meltetix.Actions;
using IxdeRia.Core;

namespace IxdeRia.Actions {
    /// <summary>
    /// Like UndoAwareSelectionAction, but undo registration is a separate abstract step that is
    /// handed an UndoManager.
    /// </summary>
    public abstract class UndoAwareSelectionActionWithRegisterUndo : ContextualAction {

        protected abstract void InvokeImpl(object aDrawingView, List<Figure> aSelectedFigures);

        protected abstract void RegisterUndos(object aDrawingView, List<Figure> aSelectedFigures, Meltetix.Undo.UndoManager aUndoManager);

        /// <summary>
        /// Defaults to -1, as in UndoAwareSelectionAction.
        /// </summary>
        protected virtual int ApplicableCount {
            get { return -1; }
        }

        protected UndoAwareSelectionActionWithRegisterUndo() {
        }

        /// <summary>
        /// aContext is a DrawingView. The undos registered first and the command make one undo
        /// step of the view's undo manager.
        /// </summary>
        public void Invoke(object aContext) {
            DrawingView vView = (DrawingView) aContext;
            List<Figure> vCopy = new List<Figure>(vView.SelectedFigures);
            UndoAwareSelectionAction.InOneStep(vView, () => {
                RegisterUndos(aContext, vCopy, UndoAwareSelectionAction.UndoManagerOf(vView));
                InvokeImpl(aContext, vCopy);
            });
        }
    }
}
