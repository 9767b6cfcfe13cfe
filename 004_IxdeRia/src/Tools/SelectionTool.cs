/*
 * Routes a selection gesture to one of five sub-tools, chosen when the touch starts, and forwards
 * the drags and the end to it. The sub-tools drag a handle, drag a figure, select an area, pan and
 * zoom, or report a locked figure. The choice depends on what lies under the first drawing point,
 * on any handle set from outside, and on draggedSelectTool, which carries over from the previous
 * gesture. When a touch ends, one that moved under 6 view units is told apart from a drag, and the
 * virtual hooks HandleTapOnCanvas and HandleTapOnSelection are called for subclasses.
 */
using IxdeRia.Core;
using IxdeRia.Graphics;

namespace IxdeRia.Tools {
    public class SelectionTool : Tool {
		/// <summary>
		/// Passed by Activate to end any pending interaction with no points.
		/// </summary>
		static readonly EWPoint[] EmptyPointArray = new EWPoint[] {};
        
		readonly DragFigureTool dragFigureTool;
        readonly DragHandleTool dragHandleTool;
		readonly MoveAndZoomTool moveAndZoomTool;
		readonly NotifyLockedTool notifyLockedTool;
        readonly SelectAreaTool selectAreaTool;
        Tool appropriateTool;
        /// <summary>
        /// Set when the area tool is chosen and kept into the next gesture. A selected figure
        /// touched next is then dragged whole; otherwise its owner handle is dragged.
        /// </summary>
        bool draggedSelectTool;
        /// <summary>
        /// Whether the first touch landed on a figure that was already selected.
        /// </summary>
        bool possibleTapOnSelection;
		/// <summary>
		/// True when the area tool began with nothing selected; only then can the end count as a
		/// canvas tap.
		/// </summary>
		bool selectAreaToolTriggersClear;
		/// <summary>
		/// True only from the start until the first drag or the end of the touch.
		/// </summary>
		bool canResetSelectionOnDrag;
		bool didResetSelectionOnDrag;
		EWImmutablePoint lastPointInView;
		EWImmutablePoint firstPointInView;
		EWImmutablePoint lastPointInDrawing;
		/// <summary>
		/// When set, it wins over the hit test and stays in force for later touches until it is set
		/// to null.
		/// </summary>
		Handle handleTriggeringDrag;
		Figure figureTriggeringDrag;

		public SelectionTool(DrawingView aDrawingView, PointConstrainer aConstrainer = null) : base(aDrawingView) {
			this.dragFigureTool = new DragFigureTool(aDrawingView, aConstrainer);
			this.dragHandleTool = new DragHandleTool(aDrawingView, aConstrainer);
			this.moveAndZoomTool = new MoveAndZoomTool(aDrawingView);
			this.notifyLockedTool = new NotifyLockedTool(aDrawingView);
			this.selectAreaTool = new SelectAreaTool(aDrawingView, aConstrainer);
		}

		public EWImmutablePoint LastPointInView {
			set {
				this.lastPointInView = value;
			}
		}
		
		public EWImmutablePoint LastPointInDrawing {
			set {
				this.lastPointInDrawing = value;
			}
		}
		
		public Tool AppropriateTool {
			get {
				return this.appropriateTool;
			}
		}
		
		public Handle HandleTriggeringDrag {
			set {
				this.handleTriggeringDrag = value;
			}
		}
		
		public Figure FigureTriggeringDrag {
			set {
				this.figureTriggeringDrag = value;
			}
		}

        public override void StartInteraction(EWPoint[] aViewPoints, EWPoint[] aDrawingPoints) {
			this.DetermineTool(aViewPoints, aDrawingPoints);
			if (this.appropriateTool == this.selectAreaTool) {
				// Read before the area tool can change the selection.
				this.selectAreaToolTriggersClear = this.DrawingView.SelectionCount == 0;
			}
			if (this.appropriateTool == this.notifyLockedTool) {
				// The lock tool learns which figure was touched.
				this.notifyLockedTool.FigureClicked = this.figureTriggeringDrag;
			}

			this.appropriateTool.StartInteraction(aViewPoints, aDrawingPoints);
			this.lastPointInView = new EWImmutablePoint(aViewPoints[0]);
			this.lastPointInDrawing = new EWImmutablePoint(aDrawingPoints[0]);
			this.firstPointInView = this.lastPointInView;
			// Figures whose selection behaviour asks for it allow the selection to be reset, but
			// only before the first drag.
			this.canResetSelectionOnDrag = this.figureTriggeringDrag != null && this.figureTriggeringDrag.SelectionBehavior.ShouldResetSelectionOnFirstDrag;
        }
        
        private void DetermineTool(EWPoint[] aViewPoints, EWPoint[] aDrawingPoints) {
			if (this.handleTriggeringDrag != null) {
                // A handle given from outside needs no hit test, and the touch never counts as a
                // tap on the selection.
                this.appropriateTool = this.dragHandleTool;
				this.dragHandleTool.SelectedHandle = this.handleTriggeringDrag;
				this.possibleTapOnSelection = false;
				this.draggedSelectTool = false;
				return;
			}
			
			Figure vFigureAtPoint;
			Handle vHandleAtPoint;
			EWPoint vDrawingPoint = null;
			if (aDrawingPoints.Length > 0)  {
				vDrawingPoint = aDrawingPoints[0];
			}
			if (vDrawingPoint != null) {
				// Finds the figure and the handle under the first drawing point; the current zoom
				// is passed along.
				this.DrawingView.Drawing.FindSelectableItems(vDrawingPoint, this.DrawingView.Zoom, out vFigureAtPoint, out vHandleAtPoint);
				// IsSelected is given a figure that may be null when nothing lies under the touch.
				this.possibleTapOnSelection = this.DrawingView.IsSelected(vFigureAtPoint);
				// A selected figure that is locked is neither resized nor moved; the touch only
				// tells of the lock.
				if (vFigureAtPoint != null && vFigureAtPoint.LockedInDrawing && this.DrawingView.IsSelected(vFigureAtPoint)) {
					this.appropriateTool = this.notifyLockedTool;
					this.figureTriggeringDrag = vFigureAtPoint;
					this.draggedSelectTool = false;
				}
				else if (vHandleAtPoint != null) {
					this.appropriateTool = this.dragHandleTool;
					this.dragHandleTool.SelectedHandle = vHandleAtPoint;
					this.possibleTapOnSelection = false;
					this.draggedSelectTool = false;
				}
				else if (vFigureAtPoint != null) {
					// An unselected figure is picked up by area selection rather than dragged.
					if (!this.DrawingView.IsSelected(vFigureAtPoint)) {
						this.appropriateTool = this.selectAreaTool;
						this.draggedSelectTool = true;
						// Releases the handle tool's hold on any handle from a previous gesture.
						this.dragHandleTool.FreeInteraction();
					}
					else if (!this.draggedSelectTool) {
						this.appropriateTool = this.dragHandleTool;
						this.dragHandleTool.SelectedHandle = vFigureAtPoint.OwnerHandle;
						this.draggedSelectTool = false;
					}
					else {
						// A different figure first makes the drag tool let go of the one it held.
						if (vFigureAtPoint != this.dragFigureTool.Figure) {
							this.dragFigureTool.ReleaseFigure();
						}
						this.dragFigureTool.Figure = vFigureAtPoint;
						// The first touch in drawing coordinates is kept as the drag tool's
						// reference for measuring movement.
						this.dragFigureTool.OriginalPointInDrawing = vDrawingPoint;
						this.appropriateTool = this.dragFigureTool;
						this.draggedSelectTool = false;
					}
				}
				else {
					this.appropriateTool = this.selectAreaTool;
					this.draggedSelectTool = true;
					this.dragHandleTool.FreeInteraction();
				}
			}
			else {
				// With no drawing point, the gesture pans and zooms; possibleTapOnSelection keeps
				// its earlier value.
				this.appropriateTool = this.moveAndZoomTool;
			}
        }

        public override void DragInteraction(EWPoint[] aViewPoints, EWPoint[] aDrawingPoints) {
			this.appropriateTool.DragInteraction(aViewPoints, aDrawingPoints);
			this.lastPointInView = new EWImmutablePoint(aViewPoints[0]);
			this.lastPointInDrawing = new EWImmutablePoint(aDrawingPoints[0]);
			// Only the very first drag of a touch may reset the selection.
			this.canResetSelectionOnDrag = false;
        }

        public override void EndInteraction(EWPoint[] aViewPoints, EWPoint[] aDrawingPoints, int aCount, bool aLastTouch) {
            // Null when the end arrives with no points, as it does from Activate.
            EWPoint vPoint1 = aViewPoints.Length > 0 ? aViewPoints[0] : null;
			// The area tool always ends, so the selection it makes is there for the tap hooks.
			if (this.appropriateTool == this.selectAreaTool) {
				// A tap, a touch that ends under 6 view units from where it began, selects anew: on
				// the empty canvas it clears the selection, on a figure it selects just that figure.
				// A dragged area adds to the selection.
				if (aCount == 1 && this.firstPointInView.GetDistanceTo(vPoint1) < 6) {
					this.DrawingView.ClearSelection();
				}
				this.selectAreaTool.EndInteraction(aViewPoints, aDrawingPoints, aCount, aLastTouch);
			}
			// A single touch that ends under 6 view units from where it began counts as a
			// canvas tap, provided it began with nothing selected and not on the selection. For
			// example, (100,100) to (103,104) is 5 away.
			if (this.appropriateTool == this.selectAreaTool && this.selectAreaToolTriggersClear && !this.possibleTapOnSelection && aCount == 1 && this.firstPointInView.GetDistanceTo(vPoint1) < 6) {
				this.HandleTapOnCanvas(vPoint1, aCount);
			}
			else if (this.appropriateTool == this.selectAreaTool || aCount > 1) {
				this.HandleTapOnSelection();
			}
			else if (this.appropriateTool != null) {                
                // A single-finger end of a drag, handle, lock or pan gesture goes to that tool.
                this.appropriateTool.EndInteraction(aViewPoints, aDrawingPoints, aCount, aLastTouch);
			}
			this.canResetSelectionOnDrag = false;
		}

		public override void CancelInteraction() {
			// A touch must have started first, or no tool has been chosen.
			this.appropriateTool.CancelInteraction();
			this.DrawingView.InvalidateForeground();
		}
        
        public override void Activate() {
            this.draggedSelectTool = false;
			this.canResetSelectionOnDrag = false;
			// Ends whatever is pending with no points and a count of 0. The area tool is ended and
			// HandleTapOnSelection runs; another tool gets empty arrays; when no tool has been
			// chosen yet, nothing happens.
			this.EndInteraction(EmptyPointArray, EmptyPointArray, 0, false);
        }

        /// <summary>
        /// Empty here; subclasses override both hooks to react to taps.
        /// </summary>
        public virtual void HandleTapOnSelection() {}
        public virtual void HandleTapOnCanvas(EWPoint aPoint, int aCount) {}
    }
}
