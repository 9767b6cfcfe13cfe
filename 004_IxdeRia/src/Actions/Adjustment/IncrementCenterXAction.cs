/*
 * Turns one float into a nudge along x: each figure that visitAllInSelection reaches from the
 * context figure is passed to delegateAction.SetValue with the point (value, 0), so 5 shifts it
 * five units along x from where it is. The wrapped IncrementCenterAction holds the optional type
 * limit and records the undo.
 */
using System;
using Meltetix.Actions;
using IxdeRia.Core;
using IxdeRia.Figures;
using IxdeRia.Graphics;

namespace IxdeRia.Actions.Adjustment {
    public class IncrementCenterXAction : ValueAction<float>, ContextSensitive {

        private readonly IncrementCenterAction delegateAction;

        public IncrementCenterXAction(Type aType) {
            delegateAction = new IncrementCenterAction(aType);
        }

        public IncrementCenterXAction() {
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
            ((Figure) aContext).visitAllInSelection(aFigure => delegateAction.SetValue(aFigure, new EWPoint(aValue, 0), aFinal),
                                                                               t => true);

        }
        #endregion
    }
}
