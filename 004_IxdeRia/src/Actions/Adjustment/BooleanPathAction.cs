using System.Collections.Generic;
using IxdeRia.Core;
using IxdeRia.Graphics;
using IxdeRia.Graphics.Shapes;
using Meltetix.Preferences;
using IxdeRia.Graphics.Path;

namespace IxdeRia.Actions.Adjustment {
    /// <summary>
    /// Applies a path operation chosen by PathActionType to the selection.
    /// </summary>
    public class BooleanPathAction : UndoAwareSelectionAction {
        private readonly PathActionType type;

        public BooleanPathAction (PathActionType aType) {
        }

        protected override void InvokeImpl(DrawingView drawingView, List<Figure> copyOfSelectedFigures) {
        }
    }
}
