using System.Collections.Generic;
using IxdeRia.Core;
using IxdeRia.Figures;
using IxdeRia.Graphics;
using IxdeRia.Graphics.Path;
using MeltetixCommon.Utilities;

namespace IxdeRia.Actions.Adjustment {
    /// <summary>
    /// Splits selected paths into separate figures as one undoable command.
    /// </summary>
    public class SeperatePathAction : UndoAwareSelectionAction {

        public SeperatePathAction() {
        }

        protected override void InvokeImpl(DrawingView aContext, List<Figure> aSelectedFigures) {
        }
    }
}
