/*
 * Clears Locked on every selected figure that derives from AbstractLockableFigure, locked ones
 * included, inside the command's one undo step; other figures are skipped.
 */
using System.Collections.Generic;
using System.Linq;
using IxdeRia.Core;

namespace IxdeRia.Actions.Arrangement {
    public class UnlockAction : UndoAwareSelectionAction {
        public UnlockAction() {
        }

        protected override void InvokeImpl(DrawingView context, List<Figure> copyOfSelectedFigures) {
            foreach (AbstractLockableFigure vFigure in copyOfSelectedFigures.OfType<AbstractLockableFigure>()) {
                vFigure.Locked = false;
            }
        }
    }
}
