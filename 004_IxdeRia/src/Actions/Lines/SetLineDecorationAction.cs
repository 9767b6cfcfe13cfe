using IxdeRia.Core;
using IxdeRia.Lines;
using IxdeRia.Undo;

namespace IxdeRia.Actions.Lines {
    /// <summary>
    /// Sets one end decoration on lines; decorationType picks which end.
    /// </summary>
    public class SetLineDecorationAction : UndoAwareSelectionValueAction<LineDecoration> {
        private readonly LineDecorationType decorationType;

        protected override void SetValueImpl(Figure aFigure, LineDecoration aValue) {
            var vFigure = aFigure as Line;
            if (vFigure != null) {
                // Any decorationType other than Start or End changes nothing.
                switch (decorationType) {
                    case LineDecorationType.Start:
                        vFigure.StartDecoration = aValue;
                        break;
                    case LineDecorationType.End:
                        vFigure.EndDecoration = aValue;
                        break;
                }
            }
        }

        protected override void RegisterUndo(Figure aFigure, LineDecoration aValue) {
        }
    }
}
