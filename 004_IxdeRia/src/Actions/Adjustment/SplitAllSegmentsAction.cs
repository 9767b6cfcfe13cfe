using System.Collections.Generic;
using IxdeRia.Core;
using IxdeRia.Figures;
using IxdeRia.Graphics;
using IxdeRia.Graphics.Path;
using MeltetixCommon.Utilities;

namespace IxdeRia.Actions.Adjustment {
    public class SplitAllSegmentsAction : UndoAwareSelectionAction {
        public SplitAllSegmentsAction() {
        }

        protected override void InvokeImpl(DrawingView aContext, List<Figure> aSelectedFigures) {
        }
    }
}
