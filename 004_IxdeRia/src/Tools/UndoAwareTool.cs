/*
 * Adapts the multi-touch Tool callbacks to subclasses that report whether they changed something.
 * Start and drag pass straight to the IgnoringUndo methods, and at the end the subclass's answer
 * chooses between recording undo and discarding the interaction. Cancel always takes the
 * discarding path.
 */
using IxdeRia.Core;

namespace IxdeRia.Tools {
    using Graphics;

    public abstract class UndoAwareTool : Tool {

        protected UndoAwareTool(DrawingView aDrawingView) : base(aDrawingView) {
        }

        public abstract void StartInteractionIgnoringUndo(EWPoint[] aViewPoint, EWPoint[] aDrawingPoint);

        public abstract void DragInteractionIgnoringUndo(EWPoint[] aViewPoint, EWPoint[] aDrawingPoint);

        public abstract bool EndInteractionIgnoringUndo(EWPoint[] aViewPoint, EWPoint[] aDrawingPoint, int aCount, bool aLastTouch);

        #region Tool implementation

        public override void StartInteraction(EWPoint[] aViewPoints, EWPoint[] aDrawingPoints) {
            StartInteractionIgnoringUndo(aViewPoints, aDrawingPoints);
        }

        public override void DragInteraction(EWPoint[] aViewPoints, EWPoint[] aDrawingPoints) {
            DragInteractionIgnoringUndo(aViewPoints, aDrawingPoints);
        }

        public override void EndInteraction(EWPoint[] aViewPoints, EWPoint[] aDrawingPoints, int aCount, bool aLastTouch) {
            bool hasChanged = EndInteractionIgnoringUndo(aViewPoints, aDrawingPoints, aCount, aLastTouch);

            // True leads to RegisterUndoAction and false to CancelInteractionIgnoringUndo, so
            // exactly one of the two runs for each end call.
            if (hasChanged) {
                RegisterUndoAction();
            } else {
                CancelInteractionIgnoringUndo();
            }
        }

        public override void CancelInteraction() {
            CancelInteractionIgnoringUndo();
        }

        #endregion

        #region Extra methods

        /// <summary>
        /// Both hooks do nothing unless a subclass overrides them.
        /// </summary>
        public virtual void CancelInteractionIgnoringUndo() {
            // default implementation
        }

        public virtual void RegisterUndoAction() {
            // default implementation
        }

        #endregion
    }
}
