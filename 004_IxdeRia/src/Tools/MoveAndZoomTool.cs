using IxdeRia.Actions;
using IxdeRia.Core;
using IxdeRia.Graphics;

namespace IxdeRia.Tools {

    public class MoveAndZoomTool : Tool {
		EWPoint point1;
		EWPoint point2;
		EWPoint secondPoint;
		bool messageVisible = false;
        private readonly bool clearSelection;

        public MoveAndZoomTool(DrawingView aDrawingView) : base(aDrawingView) {
        }

        public override void Activate() {
        }

        /// <summary>
        /// Only the primary view point is kept. DragInteraction reads aViewPoint[0], so the arrays
        /// must not be empty.
        /// </summary>
        public override void StartInteraction(EWPoint[] aViewPoint, EWPoint[] aDrawingPoint) {
            this.point2 = aViewPoint[0];
            this.secondPoint = aViewPoint.Length > 1 ? aViewPoint[1] : null;
        }

        /// <summary>
        /// point1 becomes the previous primary touch and point2 the current one. With two touches,
        /// vPoint4 is the previous second touch, or, when the second finger has just come, the
        /// previous primary touch shifted by the current finger offset.
        /// </summary>
        public override void DragInteraction(EWPoint[] aViewPoint, EWPoint[] aDrawingPoint) {
            this.point1 = this.point2;
            this.point2 = aViewPoint[0];
			if (aViewPoint.Length > 1) {
	            EWPoint vPoint3 = aViewPoint[1];
				EWPoint vPoint4 = this.point1.DeepClone();
				vPoint4.Move(vPoint3.x - this.point2.x, vPoint3.y - this.point2.y);
				vPoint4 = this.secondPoint ?? vPoint4;
				this.secondPoint = vPoint3;

				// The move runs from the midpoint of the previous pair to the midpoint of the
				// current pair, both offset by the view position.
				this.Move(
					new EWPoint(
						(this.point1.x + vPoint4.x)/2 + this.DrawingView.ViewPosition.x,
						(this.point1.y + vPoint4.y)/2 + this.DrawingView.ViewPosition.y
					),
					new EWPoint(
						(this.point2.x + vPoint3.x)/2 + this.DrawingView.ViewPosition.x,
						(this.point2.y + vPoint3.y)/2 + this.DrawingView.ViewPosition.y
					)
				);
				// The zoom factor is the current finger distance divided by the previous one, and
				// it multiplies the existing zoom.
				float vZoom = (
					(this.point2.GetDistanceTo(vPoint3)) /
					(this.point1.GetDistanceTo(vPoint4))
				);
				
				this.point1 = vPoint4;
				this.DrawingView.Zoom = this.DrawingView.Zoom * vZoom;
			}
			else {
				// One touch pans by the step from the previous point to the current one, both
				// offset by the view position.
				this.Move(
					new EWPoint(
						this.point1.x + this.DrawingView.ViewPosition.x,
						this.point1.y + this.DrawingView.ViewPosition.y
					),
					new EWPoint(
						this.point2.x + this.DrawingView.ViewPosition.x,
						this.point2.y + this.DrawingView.ViewPosition.y
					)
				);			
			}
        }

		/// <summary>
		/// Scrolls the content so the point under the finger follows it.
		/// </summary>
		void Move(EWPoint aPreviousPoint, EWPoint aNewPoint) {
			this.DrawingView.ScrollView(aNewPoint.x - aPreviousPoint.x, aNewPoint.y - aPreviousPoint.y);
        }

        public override void EndInteraction(EWPoint[] aViewPoint, EWPoint[] aDrawingPoint, int aCount, bool aLastTouch) {
        }

		public override void CancelInteraction() {
		}
	}
}
