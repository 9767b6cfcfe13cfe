/*
 * Puts a measurement arrow at both ends of every selected Line, locked or not, in one undo step.
 * Each line gets an undo that restores its two previous decorations and a redo that sets the
 * arrows again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using IxdeRia.Core;
using IxdeRia.Figures;
using IxdeRia.Graphics;
using IxdeRia.Lines;

namespace IxdeRia.Actions.Lines {
    public class MakeDimensionLineAction : UndoAwareSelectionAction {
        public MakeDimensionLineAction() {
        }

        /// <summary>
        /// Each selected line takes a measurement arrow at both ends.
        /// </summary>
        protected override void InvokeImpl(DrawingView aContext, List<Figure> aSelectedFigures) {
            foreach (Line vLine in aSelectedFigures.OfType<Line>()) {
                LineDecoration vStart = vLine.StartDecoration;
                LineDecoration vEnd = vLine.EndDecoration;
                // Both ends are always set together, so undo and redo change them as a pair.
                Action<LineDecoration, LineDecoration> vSet = (aStart, aEnd) => {
                    vLine.StartDecoration = aStart;
                    vLine.EndDecoration = aEnd;
                };
                AddUndoRedo(() => vSet(vStart, vEnd), () => vSet(StandardLineDecorations.MEASUREMENT_ARROW, StandardLineDecorations.MEASUREMENT_ARROW));
                vSet(StandardLineDecorations.MEASUREMENT_ARROW, StandardLineDecorations.MEASUREMENT_ARROW);
            }
        }   
    }
}
