/*
 * A Tool for a touch on a locked figure. It takes the clicked figure and a dragging flag from its
 * caller, and its start, drag, end and cancel callbacks leave the drawing untouched.
 */
namespace IxdeRia.Tools {
    using Meltetix.Extensions.Linq;
    using IxdeRia.Core;
    using IxdeRia.Graphics;

    public class NotifyLockedTool : Tool {

        private bool dragging;
        private Figure figureClicked;

        public NotifyLockedTool(DrawingView aDrawingView) : base(aDrawingView) {
        }

        public bool Resizing {
            // Accepts the value and keeps nothing of it.
            set { }
        }

        public bool Dragging {
            set { dragging = value; }
        }

        /// <summary>
        /// The locked figure the touch landed on.
        /// </summary>
        public Figure FigureClicked {
            set { figureClicked = value; }
        }

        #region Tool implementation

        /// <summary>
        /// The touch points are received and ignored.
        /// </summary>
        public override void StartInteraction(EWPoint[] aViewPoint, EWPoint[] aDrawingPoint) {
        }

        public override void DragInteraction(EWPoint[] aViewPoint, EWPoint[] aDrawingPoint) {
        }

        public override void EndInteraction(EWPoint[] aViewPoint, EWPoint[] aDrawingPoint, int aCount, bool aLastTouch) {
        }

        public override void CancelInteraction() {
        }

        #endregion
    }
}
