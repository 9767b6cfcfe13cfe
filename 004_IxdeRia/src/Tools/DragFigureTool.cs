/*
 * Moves the selected figures while a touch drags. Each drag step moves every unlocked selected
 * figure by the change of the constrained point since the last step, and adds that change to the
 * running totals mx and my. The totals serve both ways out: CancelInteraction moves the figures
 * back by them, and RegisterUndoAction builds undo steps from them. EndInteraction only reports
 * whether any drag step happened.
 */
using System;
using Meltetix.Extensions.Linq;
using IxdeRia.Actions;
using IxdeRia.Core;
using IxdeRia.Graphics;

namespace IxdeRia.Tools {
    /// <summary>
    /// A tool to drag a selection of figures.
    /// </summary>
    public class DragFigureTool : AbstractSingleInteractionTool {
        public static Action<object> duplicateSelection;

        private bool dragStarted;
        private Figure figure;
        private EWPoint firstPoint;
        private EWPoint lastPoint;
        /// <summary>
        /// The sum of all moves since the first drag step; it is reset on that step, on cancel and
        /// once undo is registered.
        /// </summary>
        private float mx,
                      my;

        public DragFigureTool(DrawingView aDrawingView, PointConstrainer aConstrainer = null) : base(aDrawingView, aConstrainer) {
        }

        public EWPoint LastPoint {
            get { return lastPoint; }
        }

        /// <summary>
        /// The figure the touch landed on; the whole selection is dragged.
        /// </summary>
        public Figure Figure {
            get { return figure; }
            set { figure = value; }
        }

        public EWPoint OriginalPointInDrawing {
            set { firstPoint = value; }
        }

        public void ReleaseFigure() {
            figure = null;
        }

        public static Action<object> DuplicateSelection {
            set { duplicateSelection = value; }
        }

        #region Tool implementation

        public override void StartInteraction(EWPoint aViewPoint, EWPoint aDrawingPoint,
                                              EWPoint aConstrainedDrawingPoint) {
            // The raw drawing point is kept as firstPoint, while the moves are measured from the
            // constrained point.
            firstPoint = aDrawingPoint;
            lastPoint = aConstrainedDrawingPoint;
        }

        public override void DragInteraction(EWPoint aViewPoint, EWPoint aDrawingPoint, EWPoint aConstrainedDrawingPoint,
                                             int aPointCount) {
            // The totals are zeroed on the first drag step only.
            if (!dragStarted) {
                drawingView.InvalidateForeground();
                dragStarted = true;
                mx = 0;
                my = 0;
            }

            // Example: a last point of (10, 10) and a constrained point of (13, 8) move each
            // figure by (3, -2) and add 3 to mx and -2 to my.
            var vData = new TranslationData(aConstrainedDrawingPoint.x - lastPoint.x,
                                            aConstrainedDrawingPoint.y - lastPoint.y);

            lastPoint = aConstrainedDrawingPoint;
            mx += vData.moveX;
            my += vData.moveY;

            foreach (Figure vFigure in drawingView.SelectedFigures) {
                // Locked figures stay where they are, and cancel and undo skip them by the same
                // test.
                if (vFigure.LockedInDrawing) continue;
                vFigure.Move(vData.moveX, vData.moveY);
            }

            drawingView.Drawing.Invalidate();
        }

        /// <summary>
        /// The drag moved something when it got past its first step.
        /// </summary>
        public override bool EndInteraction(EWPoint aViewPoint, EWPoint aDrawingPoint, EWPoint aConstrainedDrawingPoint,
                                            int aPointCount, bool aLastTouch) {
            bool vMoved = dragStarted;
            dragStarted = false;
            return vMoved;
        }

        public override void CancelInteraction() {
            // Reverses the summed movement in one step.
            TranslationData vData = new TranslationData(-mx, -my);

            foreach (Figure vFigure in drawingView.SelectedFigures) {
                if (vFigure.LockedInDrawing) continue;
                vFigure.Move(vData.moveX, vData.moveY);
            }

            dragStarted = false;
            mx = 0;
            my = 0;
            drawingView.InvalidateForeground();
            drawingView.Drawing.Invalidate();
        }

        public override void RegisterUndoAction() {
            // The figures are already in place after the drag; the recorded steps use the negated
            // totals captured here.
            float vMx = -mx,
                  vMy = -my;
            // The totals are used up, so a cancel that follows reverses nothing.
            mx = 0;
            my = 0;

            // Moving every figure back is one undo step.
            UndoAwareSelectionAction.InOneStep(drawingView, () => {
                foreach (Figure vFigure in drawingView.SelectedFigures) {
                    if (vFigure.LockedInDrawing) continue;
                    // vMx and vMy are captured before the totals are cleared, so each recorded
                    // step uses this drag's movement.
                    UndoAwareSelectionAction.UndoManagerOf(drawingView).AddUndoRedo("Move", () => vFigure.Move(vMx, vMy), () => vFigure.Move(-vMx, -vMy));
                }
            });

            drawingView.Drawing.Invalidate();
        }

        #endregion
    }
}
