using System.Collections.Generic;
using IxdeRia.Core;
using IxdeRia.Figures;
using IxdeRia.Graphics;
using IxdeRia.Lines;
using Meltetix.Preferences;

namespace IxdeRia.Actions.Lines {
    /// <summary>
    /// Turns the selected figures into dimension lines.
    /// </summary>
    public class MakeDimensionLineAction : UndoAwareSelectionAction {
        public MakeDimensionLineAction() {
        }

        protected override void InvokeImpl(DrawingView aContext, List<Figure> aSelectedFigures) {
        }   
    }
}
