using System.Collections.Generic;
using IxdeRia.Core;
using IxdeRia.Figures;
using IxdeRia.Graphics;
using IxdeRia.Graphics.Path;
using MeltetixCommon.Utilities;

namespace IxdeRia.Actions.Adjustment {

    /// <summary>
    /// Turns the selected figures into path figures as one undoable command.
    /// </summary>
    public class ConvertToPathAction : UndoAwareSelectionAction {
        public ConvertToPathAction() {
        }

        protected override void InvokeImpl(DrawingView aContext, List<Figure> aSelectedFigures) {
        }
    }

}
