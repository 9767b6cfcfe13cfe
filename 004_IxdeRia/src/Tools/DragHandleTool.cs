using Meltetix.Extensions.Linq;
using IxdeRia.Core;
using IxdeRia.Extensions.Info;
using IxdeRia.Graphics;
using Meltetix.Undo;
using Func = System.Func<object>;

namespace IxdeRia.Tools {
    /// <summary>
    /// A tool to drag a handle of a selected figure.
    /// </summary>
    public class DragHandleTool : AbstractSingleInteractionTool {
        /// <summary>
        /// Set on the first drag step and cleared when the interaction ends.
        /// </summary>
        private bool dragStarted;
        private EWPoint lastPoint;
        private Handle selectedHandle;
        /// <summary>
        /// Set while the view's undo manager gathers what the drag registers into one step.
        /// </summary>
        private bool inUndoStep;

        public DragHandleTool(DrawingView aDrawingView, PointConstrainer aConstrainer = null) : base(aDrawingView, aConstrainer) {
        }

        #region Extra methods

        public Handle SelectedHandle {
            set { selectedHandle = value; }
        }

        /// <summary>
        /// Lets go of the handle, when another tool takes the touches.
        /// </summary>
        public void FreeInteraction() {
            selectedHandle = null;
        }

        #endregion

        #region Tool implementation

        /// <summary>
        /// The handle takes the point the drag starts from. What the figure registers for undo
        /// while it is dragged, and the handle's own undo at the end, make one step.
        /// </summary>
        public override void StartInteraction(EWPoint aViewPoint, EWPoint aDrawingPoint,
                                              EWPoint aConstrainedDrawingPoint) {
            lastPoint = aConstrainedDrawingPoint;
            if (!inUndoStep) {
                inUndoStep = true;
                UndoManager.BeginGroup();
            }
            selectedHandle.StartInteraction(aConstrainedDrawingPoint, drawingView);
        }

        /// <summary>
        /// The drawing is invalidated before every handle step, not only before the first one.
        /// </summary>
        public override void DragInteraction(EWPoint aViewPoint, EWPoint aDrawingPoint, EWPoint aConstrainedDrawingPoint,
                                             int aPointCount) {
            if (!dragStarted) {
                drawingView.InvalidateForeground();
                dragStarted = true;
            }
            drawingView.Drawing.Invalidate();
            // The handle gets the new and the previous constrained point, so it can work out the
            // step itself.
            selectedHandle.DragInteraction(aConstrainedDrawingPoint, lastPoint, drawingView, aPointCount);
            lastPoint = aConstrainedDrawingPoint;
            drawingView.Drawing.Invalidate();
            // The owner's size is shown while its handle is dragged.
            Figure vOwner = selectedHandle.Owner;
            UnitOfMeasure vUnits = drawingView.Units;
            drawingView.ShowInfoMessage(vUnits.ValueForPixels(vOwner.Width).ToString("0.##") + " x " + vUnits.ValueForPixels(vOwner.Height).ToString("0.##") + " " + vUnits.Abreviation);
        }

        /// <summary>
        /// The interaction changed the figure when the handle was dragged.
        /// </summary>
        public override bool EndInteraction(EWPoint aViewPoint, EWPoint aDrawingPoint, EWPoint aConstrainedDrawingPoint,
                                            int aPointCount, bool aLastTouch) {
            bool vDragged = dragStarted;
            dragStarted = false;
            drawingView.HideInfoMessage();
            return vDragged;
        }

        /// <summary>
        /// What a cancelled drag changed stays, as one undo step.
        /// </summary>
        public override void CancelInteraction() {
            dragStarted = false;
            drawingView.HideInfoMessage();
            drawingView.InvalidateForeground();
            EndUndoStep();
        }

        public override void CancelInteractionIgnoringUndo() {
            EndUndoStep();
        }

        public override void RegisterUndoAction() {
            // Nothing is registered when no start point was recorded.
            if (null != lastPoint) {
                selectedHandle.RegisterUndoAction();
                drawingView.Drawing.Invalidate();
            }
            EndUndoStep();
        }

        private UndoManager UndoManager {
            get { return DrawingFactories.UndoManagerFactory.ManagerFor(drawingView); }
        }

        private void EndUndoStep() {
            if (inUndoStep) {
                inUndoStep = false;
                UndoManager.EndGroup(0);
            }
        }

        #endregion
    }
}
