/*
 * Edits one component of a figure's size from a single float. For each figure that
 * visitAllInSelection reaches and that is not LockedInDrawing, the figure's current Size has the
 * configured component changed through changeComponent, and the result goes to delegateAction.
 * Each figure starts from its own size, so figures of different sizes each get their own result;
 * locked figures are skipped.
 */
using System;
using Meltetix.Actions;
using Meltetix.Extensions.Linq;
using IxdeRia.Core;
using IxdeRia.Graphics;

namespace IxdeRia.Actions {
    public class SizeComponentAction : ValueAction<float>, ContextSensitive {

        private readonly SizeComponent component;
        private readonly ValueAction<EWSize> delegateAction;

        public SizeComponentAction(ValueAction<EWSize> aDelegate, SizeComponent aComponent) {
            delegateAction = aDelegate;
            component = aComponent;
        }

        #region ContextSensitive implementation

        public Type ValueType {
            get { return typeof(float); }
        }

        #endregion

        #region ValueAction implementation
        public void SetValue(object aContext, float aValue, bool aFinal) {
            ((Figure) aContext).visitAllInSelection(aFigure => delegateAction.SetValue(aFigure, aFigure.Size.changeComponent(component, aValue), aFinal), 
                                                                               t => !t.LockedInDrawing);
        }
        #endregion
    }
}
