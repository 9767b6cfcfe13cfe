/*
 * Mirrors each selected, unlocked Flippable figure either horizontally or vertically, all in one
 * undo step. The direction comes from the constructor or from either setter.
 */
using System.Collections.Generic;
using IxdeRia.Core;
using IxdeRia.Graphics;

namespace IxdeRia.Actions.Adjustment {
    public class FlipAction : UndoAwareSelectionAction {
        /// <summary>
        /// False by default, so the parameterless constructor flips vertically until Horizontal is
        /// set.
        /// </summary>
        private bool horizontal;

        public FlipAction() {
        }

        public FlipAction(bool aHorizontal) {
            horizontal = aHorizontal;
        }

        public bool Horizontal {
            set { horizontal = value; }
        }

        public bool Vertical {
            // Both setters write one field, so whichever is set last decides.
            set { horizontal = !value; }
        }

        /// <summary>
        /// Each figure records its own flip for undo. Locked figures stay as they are.
        /// </summary>
        protected override void InvokeImpl(DrawingView aDrawingView, List<Figure> aSelectedFigures) {
            foreach (Figure vFigure in aSelectedFigures) {
                Flippable vFlippable = vFigure as Flippable;
                if (vFlippable != null && !vFigure.LockedInDrawing) {
                    if (horizontal) {
                        vFlippable.FlipHorizontal();
                    } else {
                        vFlippable.FlipVertical();
                    }
                }
            }
        }
    }
}
