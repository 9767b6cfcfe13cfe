using System.Collections.Generic;
using Meltetix.Actions;
using IxdeRia.Core;
using Meltetix.Undo;

namespace IxdeRia.Actions {
    /// <summary>
    /// Base for commands run once on the selection. Subclasses receive the view and a list named as
    /// a copy of the selected figures.
    /// </summary>
    public abstract class UndoAwareSelectionAction : ContextualAction {

        protected abstract void InvokeImpl(DrawingView drawingView, List<Figure> copyOfSelectedFigures);

        /// <summary>
        /// Defaults to -1. The align subclasses override it with -2 and DistributeAction with -3,
        /// so each type picks its own value.
        /// </summary>
        protected virtual int ApplicableCount {
            get { return -1; }
        }

        protected UndoAwareSelectionAction() {
        }

        public void Invoke(object context) {
        }
    }
}
