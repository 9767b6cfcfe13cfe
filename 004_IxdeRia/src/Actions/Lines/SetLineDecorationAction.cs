/*
 * Sets the start or end decoration of the selected lines; the end is chosen by the type its
 * subclasses SetStartLineDecorationAction and SetEndLineDecorationAction pass in. RegisterUndo
 * reads the old decoration while the line still holds it, and registers an undo that puts it back
 * and a redo that sets the new one.
 */
using IxdeRia.Core;
using IxdeRia.Lines;

namespace IxdeRia.Actions.Lines {
    public class SetLineDecorationAction : UndoAwareSelectionValueAction<LineDecoration> {
        private readonly LineDecorationType decorationType;

        /// <summary>
        /// Protected, so instances come only through a subclass that fixes the end.
        /// </summary>
        protected SetLineDecorationAction(LineDecorationType aDecorationType) {
            decorationType = aDecorationType;
        }

        protected override LineDecoration GetValue(Figure aFigure) {
            Line vLine = (Line) aFigure;
            // Any type other than Start reads the end decoration.
            return decorationType == LineDecorationType.Start ? vLine.StartDecoration : vLine.EndDecoration;
        }

        protected override bool IsInstance(Figure aFigure) {
            return aFigure is Line;
        }

        protected override void SetValueImpl(Figure aFigure, LineDecoration aValue) {
            var vFigure = aFigure as Line;
            if (vFigure != null) {
                // Unlike GetValue, a type that is neither Start nor End writes nothing.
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
            LineDecoration vOld = GetValue(aFigure);
            DoWithUndo(Label, aFigure, _ => SetValueImpl(_, aValue), _ => SetValueImpl(_, vOld));
        }
    }

    /// <summary>
    /// Sets the decoration at the start of lines.
    /// </summary>
    public class SetStartLineDecorationAction : SetLineDecorationAction {
        public SetStartLineDecorationAction() : base(LineDecorationType.Start) {
        }
    }

    /// <summary>
    /// Sets the decoration at the end of lines.
    /// </summary>
    public class SetEndLineDecorationAction : SetLineDecorationAction {
        public SetEndLineDecorationAction() : base(LineDecorationType.End) {
        }
    }
}
