/*
 * Creates a figure of a given type from a rectangle drawn by dragging or placed by a tap. The tool
 * keeps one rectangle, sets its origin at the start of a touch, updates its size on each drag, and
 * then has the factory build a new figure from it and selects that figure. In tap mode the size is
 * fixed by CreateOnTapSize and the figure is made at once. When that succeeds, the view's active
 * tool is replaced by a PostCreateTool built over this tool.
 */
using IxdeRia;
using IxdeRia.Core;
using IxdeRia.Figures;
using IxdeRia.Graphics;

namespace IxdeRia.Tools {

    public class CreateFigureFromBoundsTool : AbstractCreateFigureTool {
        /// <summary>
        /// One rectangle, reused and changed in place across interactions.
        /// </summary>
        private readonly EWRectangle bounds = new EWRectangle();
        private readonly FigureFactory figureFactory;
        private readonly object figureType;
        bool createOnTap;
        EWSize createOnTapSize;
		/// <summary>
		/// Null marks that no drag has happened yet in this interaction.
		/// </summary>
		EWPoint dragPoint;

        public CreateFigureFromBoundsTool(DrawingView aDrawingView, object aFigureType, PointConstrainer aConstrainer = null) : base(aDrawingView, aConstrainer) {
            this.figureType = aFigureType;
			// Bound to the shared factory at construction, not to the view's FigureFactory
			// property.
			this.figureFactory = DrawingFactories.Figures;
        }
        
		public object FigureType {
			get  {
                return this.figureType;
			}
		}
		
		public bool CreateOnTap {
			set {
				this.createOnTap = value;
			}
		}
		
		public EWSize CreateOnTapSize {
			set {
				this.createOnTapSize = value;
			}
		}
		
		public override void StartInteraction(EWPoint aViewPoint, EWPoint aDrawingPoint, EWPoint aConstrainedDrawingPoint) {
			if (this.createOnTap) {
				// In tap mode the touch both places the origin and runs one drag with a count of
				// 1, so the figure exists as soon as the finger goes down.
				this.UpdateBoundsAsConstrained(aConstrainedDrawingPoint);
				this.DragInteraction(aViewPoint, aDrawingPoint, aConstrainedDrawingPoint, 1);
				if (this.Figure != null) {
					// Only reached when creation gave a figure, that is, when the tap size is not
					// 0×0.
					this.DrawingView.ActiveTool = new PostCreateTool(this);
				}
			}
			else {
				// The touch sets the origin. Clearing dragPoint marks the next drag as the first
				// of this interaction.
				this.UpdateBoundsAsConstrained(aConstrainedDrawingPoint);
				this.dragPoint = null;
			}
		}
		
		private void UpdateBoundsAsConstrained(EWPoint aConstrainedDrawingPoint) {
			// A null constrained point leaves the origin where it was.
			if (aConstrainedDrawingPoint != null) {
				this.bounds.x = aConstrainedDrawingPoint.x;
				this.bounds.y = aConstrainedDrawingPoint.y;
			}			
		}
		
		public override void DragInteraction(EWPoint aViewPoint, EWPoint aDrawingPoint, EWPoint aConstrainedDrawingPoint, int aPointCount) {
			if (this.createOnTap) {
				this.bounds.width = this.createOnTapSize.Width;
				this.bounds.height = this.createOnTapSize.Height;
				// The origin follows each tap-mode drag, so the fixed-size rectangle moves with
				// the touch.
				this.UpdateBoundsAsConstrained(aConstrainedDrawingPoint);				
			}
			else {
				// The first drag sets the size from the origin. Later drags add the movement since
				// the last drag; the origin stays. For example, origin (0,0) dragged to (10,10)
				// and then to (15,12) gives size 15x12 at origin (0,0).
				if (this.dragPoint == null) {
					// A drag up or to the left gives a negative size. For example, origin (10,10)
					// dragged to (4,10) gives width −6.
					this.bounds.width = aConstrainedDrawingPoint.x - this.bounds.x;
					this.bounds.height = aConstrainedDrawingPoint.y - this.bounds.y;
					this.dragPoint = aConstrainedDrawingPoint;
				}
				else {
					this.bounds.width += (aConstrainedDrawingPoint.x - this.dragPoint.x);
					this.bounds.height += (aConstrainedDrawingPoint.y - this.dragPoint.y);
					this.dragPoint = aConstrainedDrawingPoint;
				}
			}
			
			// Cleared first, so Figure stays null when the size is zero.
			this.Figure = null;
			// The figure is skipped only when both sides are zero; a 0×8 rectangle still creates
			// one.
			if (this.bounds.width == 0 && this.bounds.height == 0) {
				return;
			}
			
			// A new figure is made on each drag and added to the selection.
			this.Figure = this.figureFactory.CreateFigure(this.figureType, this.bounds);
                
            this.DrawingView.AddSelection(this.Figure);
		}
	}
}
