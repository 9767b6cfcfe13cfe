/*
 * A one-shot command: Invoke visits the selection from the context figure and, for each figure
 * with a non-null fill paint, asks the wrapped SetFillPaintAction to swap that figure's gradient
 * colours.
 */
using Meltetix.Actions;
using Meltetix.Extensions.Linq;
using IxdeRia.Core;
using IxdeRia.Graphics;

namespace IxdeRia.Actions.Fill {
    public class SwapGradientColorsActions : ContextualAction, ContextSensitive {

        private readonly SetFillPaintAction delegateAction;

        public SwapGradientColorsActions(SetFillPaintAction aDelegate) {
            delegateAction = aDelegate;
        }

        #region ValueAction implementation

        public void Invoke(object aContext) {
            ((Figure) aContext).visitAllInSelection(t => delegateAction.swapGradientColors(t), 
                                                                             t => null != t.FillPaint);
        }

        #endregion

    }
}
