using System.Collections.Generic;
using IxdeRia.Core;
using IxdeRia.Figures;
using IxdeRia.Graphics.Path;

namespace IxdeRia.Actions.Adjustment {
    /// <summary>
    /// Selection command; its body is empty, so invoking it changes nothing.
    /// </summary>
    public class FitCurve : UndoAwareSelectionAction {
        public FitCurve() {
        }

        protected override void InvokeImpl(DrawingView aContext, List<Figure> aSelectedFigures) {

        }
    }
}
