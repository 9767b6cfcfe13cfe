/*
 * A selection tool whose interaction methods have empty bodies, so touches sent to it change
 * nothing. Activate only clears draggedSelectTool, and the two tap hooks are empty virtual methods
 * for subclasses to override.
 */
using IxdeRia.Core;
using IxdeRia.Graphics;

namespace IxdeRia.Tools {
    public class SimpleSelectionTool : Tool {
        readonly DragFigureTool dragFigureTool;
        readonly DragHandleTool dragHandleTool;
        readonly SelectAreaTool selectAreaTool;
        AbstractSingleInteractionTool appropriateTool;
        bool draggedSelectTool;
        bool possibleTapOnSelection;

        public override void StartInteraction(EWPoint[] aViewPoints, EWPoint[] aDrawingPoints) {
        }

        public override void DragInteraction(EWPoint[] aViewPoints, EWPoint[] aDrawingPoints) {
        }

        public override void EndInteraction(EWPoint[] aViewPoints, EWPoint[] aDrawingPoints, int aCount, bool aLastTouch) {
        }

		public override void CancelInteraction() {
		}
        
        public override void Activate() {
            // The only state this tool changes.
            this.draggedSelectTool = false;
        }

        public virtual void HandleTapOnSelection() {}
        public virtual void HandleTapOnCanvas(EWPoint aPoint, int aCount) {}
    }
}
