/*
 * Calls Undo on the UndoManager of the context's view; a context that is not a DrawingWindow, or a
 * view that is not UndoAware, throws InvalidCastException.
 */
using Meltetix.Actions;
using Meltetix.Undo;

namespace IxdeRia.Actions.Undo
{
    public class DrawingViewUndoAction : ContextualAction, ContextSensitive
    {
        public DrawingViewUndoAction()
        {
        }

        public void Invoke(object context)
        {
            ((UndoAware)((DrawingWindow)context).GetView()).UndoManager.Undo();
        }
    }
}
