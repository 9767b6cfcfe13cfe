using System.Collections.Generic;
using IxdeRia.Core;
using IxdeRia.Graphics;

namespace IxdeRia.Actions.Adjustment {
    /// <summary>
    /// Applies one rectangle to the whole selection as a group.
    /// </summary>
    public class TranslateBoundsAction : UndoAwareSelectionCompositeValueAction<EWRectangle> {

        public TranslateBoundsAction() {
        }

        protected override void SetValueForSelection(IEnumerable<Figure> aSelectedFigures, EWRectangle aValue) {
        }

        protected override void RegisterUndo(Figure aFigure, object aValue) {
        }            
    }
}
