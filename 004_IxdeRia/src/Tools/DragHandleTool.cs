using Meltetix.Extensions.Linq;
using IxdeRia.Core;
using IxdeRia.Graphics;
using Func = System.Func<object>;

namespace IxdeRia.Tools {
    /// <summary>
    /// A tool to drag a handle of a selected figure.
    /// </summary>
    public class DragHandleTool : AbstractSingleInteractionTool {
        /// <summary>
        /// Set on the first drag step and never reset by this class.
        /// </summary>
        private bool dragStarted;
        private EWPoint lastPoint;
        private Handle selectedHandle;

        #region Extra methods

        public Handle SelectedHandle {
            set { selectedHandle = value; }
        }

        #endregion

        #region Tool implementation

        public override void StartInteraction(EWPoint aViewPoint, EWPoint aDrawingPoint,
                                              EWPoint aConstrainedDrawingPoint) {
            lastPoint = aConstrainedDrawingPoint;
        }

        /// <summary>
        /// The drawing's about-to-change event is fired before every handle step, not only before
        /// the first one.
        /// </summary>
        public override void DragInteraction(EWPoint aViewPoint, EWPoint aDrawingPoint, EWPoint aConstrainedDrawingPoint,
                                             int aPointCount) {
            if (!dragStarted) {
                drawingView.clearSelectionHandles();
                dragStarted = true;
            }
            drawingView.Drawing.fireAboutToChange();
            // The handle gets the new and the previous constrained point, so it can work out the
            // step itself.
            selectedHandle.invokeStep(aConstrainedDrawingPoint, lastPoint);
            lastPoint = aConstrainedDrawingPoint;
            drawingView.CanvasBuilder.BuildRootCanvas();
            drawingView.CanvasBuilder.showDimensionLabelsRegardingHandle(selectedHandle);
        }

        public override void CancelInteraction() {
            drawingView.clearSelectionHandles();
            drawingView.fireSelectionChanged();
        }

        public override void RegisterUndoAction() {
            // Nothing is registered when no start point was recorded.
            if (null == lastPoint) return;
            // The handle's step-and-figure data is read once here, and the closure returns that
            // same captured object on undo.
            var stepByAndFigureTuple = selectedHandle.stepByAndFigureTuple();
            Func vFunc = () => stepByAndFigureTuple;

            Translate translate = new Translate(vFunc);
            drawingView.CanvasBuilder.BuildRootCanvas();
            ActionRedoRepository.register(drawingView, translate);
        }

        #endregion
    }
}
