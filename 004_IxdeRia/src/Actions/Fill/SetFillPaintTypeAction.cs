using System;
using Meltetix.Actions;
using Meltetix.Extensions.Linq;
using IxdeRia.Core;
using IxdeRia.Graphics;

namespace IxdeRia.Actions.Fill {
    public class SetFillPaintTypeAction : ValueAction<bool>, ContextSensitive {

        private readonly ValueAction<EWPaint> delegateAction;
        private readonly EWPaintType trueValue;

        public SetFillPaintTypeAction(ValueAction<EWPaint> aDelegate, EWPaintType aType) {
            delegateAction = aDelegate;
            trueValue = aType;
        }

        #region ContextSensitive implementation

        public Type ValueType {
            get { return typeof(EWColor); }
        }

        #endregion

        #region ValueAction implementation

        /// <summary>
        /// A true value switches each selected paint to the configured type, and a false value
        /// passes the current paint back unchanged. Figures without a fill paint are skipped.
        /// </summary>
        public void SetValue(object aContext, bool aValue, bool aFinal) {
            ((Figure) aContext).visitAllInSelection(t => delegateAction.SetValue(t, aValue ? t.FillPaint.changePaintType(trueValue) : t.FillPaint, aFinal), 
                                                                             t => null != t.FillPaint);
        }

        #endregion
    }
}
