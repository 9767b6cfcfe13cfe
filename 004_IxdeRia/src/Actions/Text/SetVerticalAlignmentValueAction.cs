/*
 * Drives a toggle that picks one vertical alignment for textual figures. A true value sets
 * trueValue on each Textual figure that visitAllInSelection reaches, through the
 * SetTextVerticalAlignment delegate. A false value passes each figure's current alignment back, so
 * switching the toggle off changes nothing; only choosing another alignment does.
 */
using System;
using Meltetix.Actions;
using Meltetix.Extensions.Linq;
using IxdeRia.Core;
using IxdeRia.Graphics;

namespace IxdeRia.Actions.Text {
    public class SetVerticalAlignmentValueAction : ValueAction<bool>, ContextSensitive {

        private readonly SetTextVerticalAlignment delegateAction;
        private readonly EWVerticalAlignment trueValue;

        public SetVerticalAlignmentValueAction(SetTextVerticalAlignment aDelegate, EWVerticalAlignment aType) {
            delegateAction = aDelegate;
            trueValue = aType;
        }

        #region ContextSensitive implementation

        public Type ValueType {
            get { return typeof(bool); }
        }

        #endregion

        #region ValueAction implementation
        public void SetValue(object aContext, bool aValue, bool aFinal) {
            ((Figure) aContext).visitAllInSelection(t => delegateAction.SetValue(t, aValue ? trueValue : t.VerticalAlignment, aFinal), 
                                                                             t => t is Textual);
        }
        #endregion
    }
}
