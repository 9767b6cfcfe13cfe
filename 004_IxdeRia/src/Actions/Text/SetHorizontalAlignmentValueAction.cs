/*
 * Drives a toggle that picks one horizontal alignment for textual figures. A true value sets
 * trueValue on each Textual figure that visitAllInSelection reaches, through the
 * SetTextHorizontalAlignment delegate. A false value passes each figure's current alignment back,
 * so switching the toggle off changes nothing; only choosing another alignment does.
 */
using System;
using Meltetix.Actions;
using Meltetix.Extensions.Linq;
using IxdeRia.Core;
using IxdeRia.Graphics;

namespace IxdeRia.Actions.Text {
    public class SetHorizontalAlignmentValueAction : ValueAction<bool>, ContextSensitive {

        private readonly SetTextHorizontalAlignment delegateAction;
        private readonly EWHorizontalAlignment trueValue;

        public SetHorizontalAlignmentValueAction(SetTextHorizontalAlignment aDelegate, EWHorizontalAlignment aType) {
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
            ((Figure) aContext).visitAllInSelection(t => delegateAction.SetValue(t, aValue ? trueValue : t.HorizontalAlignment, aFinal), 
                                                                             t => t is Textual);
        }
        #endregion
    }
}
