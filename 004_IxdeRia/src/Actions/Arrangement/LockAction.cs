using System.Collections.Generic;
using System.Linq;
using IxdeRia.Core;

namespace IxdeRia.Actions.Arrangement {
    /// <summary>
    /// Locks the selected figures.
    /// </summary>
    public class LockAction : UndoAwareSelectionAction {
        public LockAction() {
        }

        /// <summary>
        /// Figures that cannot be locked are left as they are.
        /// </summary>
        protected override void InvokeImpl(DrawingView context, List<Figure> copyOfSelectedFigures) {
            foreach (AbstractLockableFigure vFigure in copyOfSelectedFigures.OfType<AbstractLockableFigure>()) {
                vFigure.Locked = true;
            }
        }
    }
}
