/*
 * Turns one float into a nudge along y: each figure that visitAllInSelection reaches from the
 * context figure is passed to delegateAction.SetValue with the point (0, value), so 5 shifts it
 * five units along y from where it is. The wrapped IncrementCenterAction holds the optional type
 * limit and records the undo.
 */
using System;
using Meltetix.Actions;
using IxdeRia.Core;
using IxdeRia.Figures;
using IxdeRia.Graphics;

namespace IxdeRia.Actions.Adjustment {
    public class IncrementCenterYAction : ValueAction<float>, ContextSensitive {

        private readonly IncrementCenterAction delegateAction;

        public IncrementCenterYAction(Type aType) {
            delegateAction = new IncrementCenterAction(aType);
        }

        public IncrementCenterYAction() {
            delegateAction = new IncrementCenterAction();
        }

        #region ContextSensitive implementation

        public Type ValueType {
            get { return typeof(float); }
        }

        #endregion

        #region ValueAction implementation

        /// <summary>
        /// The t =&gt; true predicate lets every visited figure through here.
        /// </summary>
        public void SetValue(object aContext, float aValue, bool aFinal) {
            ((Figure) aContext).visitAllInSelection(aFigure => delegateAction.SetValue(aFigure, new EWPoint(0, aValue), aFinal), 
                                                                               t => true);

        }
        #endregion
    }
}
