/*
 * Rubber-band selection. A press starts a zero-size rectangle at the touch, in both view and
 * drawing coordinates, and shows a RectangleFigure without fill as a decoration. Drags pass the
 * touch to setTopRightPoint and resize that figure, and a release selects each figure of the
 * drawing that intersects the area. vActive links the phases: only an active tool selects on
 * release, and both cancel and MakeSelection clear it and remove the decoration.
 */
using System.Collections.Generic;
using System.Linq;
using Meltetix.Extensions.Linq;
using IxdeRia.Core;
using IxdeRia.Decorations;
using IxdeRia.Graphics;
using IxdeRia.Figures;

namespace IxdeRia.Tools {
    /// <summary>
    /// This tool creates a selection.
    /// </summary>
    public class SelectAreaTool : AbstractSingleInteractionTool {
        private const int MINIMUM_SELECTION_SIZE = 20;

        private readonly FigureDecoration figureDecoration;

        /// <summary>
        /// Drawn through figureDecoration while the tool is active; its bounds follow the
        /// normalised drawing-units area.
        /// </summary>
        private readonly RectangleFigure selectionFigure;
        private readonly EWRectangle selectionRectangle;
        private readonly EWRectangle selectionRectangleInDrawingUnits;

        private float factor;

        /// <summary>
        /// Set on press and cleared by cancel or by the selection; a release without a press before
        /// it selects nothing.
        /// </summary>
        private bool vActive;

        public SelectAreaTool(DrawingView aDrawingView, PointConstrainer aConstrainer = null) : base(aDrawingView, aConstrainer) {
            selectionRectangle = new EWRectangle();
            selectionRectangleInDrawingUnits = new EWRectangle();
            selectionFigure = new RectangleFigure();
            // Fill off, so figures under the area are not covered.
            selectionFigure.FillVisible = false;
            figureDecoration = new FigureDecoration(selectionFigure);
        }

        public float Factor {
            set { factor = value; }
        }

        public FigureDecoration SelectionAreaDecoration {
            get { return figureDecoration; }
        }

        #region Tool implementation

        public override void StartInteraction(EWPoint aViewPoint, EWPoint aDrawingPoint,
                                              EWPoint aConstrainedDrawingPoint) {
            // Both rectangles restart with zero size at the press point: one in view coordinates,
            // one in drawing coordinates. The area is shown while the tool is active.
            vActive = true;
            selectionFigure.Selected = false;
            drawingView.AddDecoration(figureDecoration);

            selectionRectangle.x = aViewPoint.x;
            selectionRectangle.y = aViewPoint.y;
            selectionRectangle.width = 0;
            selectionRectangle.height = 0;

            selectionRectangleInDrawingUnits.x = aDrawingPoint.x;
            selectionRectangleInDrawingUnits.y = aDrawingPoint.y;
            selectionRectangleInDrawingUnits.width = 0;
            selectionRectangleInDrawingUnits.height = 0;
        }

        public override void DragInteraction(EWPoint aViewPoint, EWPoint aDrawingPoint, EWPoint aConstrainedDrawingPoint,
                                             int aPointCount) {
            // The view rectangle gets the touch and then one unit less width and height; the
            // drawing-units rectangle gets its point without that adjustment.
            selectionRectangle.setTopRightPoint(aViewPoint);
            selectionRectangle.width = selectionRectangle.width - 1;
            selectionRectangle.height = selectionRectangle.height - 1;

            selectionRectangleInDrawingUnits.setTopRightPoint(aDrawingPoint);
            // The bounds come from AreaInDrawingUnits, recomputed on every step.
            selectionFigure.SetBounds(AreaInDrawingUnits);
        }

        /// <summary>
        /// An active tool makes its selection; a selection is nothing to undo.
        /// </summary>
        public override bool EndInteraction(EWPoint aViewPoint, EWPoint aDrawingPoint, EWPoint aConstrainedDrawingPoint,
                                            int aPointCount, bool aLastTouch) {
            if (vActive) {
                MakeSelection();
            }
            return false;
        }

        public override void CancelInteraction() {
            vActive = false;
            selectionFigure.Selected = false;
            // Cancel leaves the current selection as it is.
            drawingView.RemoveDecoration(figureDecoration);
        }

        #endregion

        #region Extra methods

        /// <summary>
        /// The drawing-units rectangle with its corners in order, whichever way it was dragged.
        /// </summary>
        private EWRectangle AreaInDrawingUnits {
            get {
                EWRectangle vArea = selectionRectangleInDrawingUnits;
                // Example: x 50, y 50, width -30 and height -20 give the points (50, 50) and (20,
                // 30), and ContainingPoints builds the rectangle from those two corners.
                return EWRectangle.ContainingPoints(vArea.Location, new EWPoint(vArea.x + vArea.width, vArea.y + vArea.height));
            }
        }

        /// <summary>
        /// Deactivates the tool and selects every figure of the drawing that intersects the area.
        /// </summary>
        private void MakeSelection() {
            vActive = false;
            selectionFigure.Selected = false;
            // The decoration is removed before selecting, so the area is no longer drawn once
            // figures are selected.
            drawingView.RemoveDecoration(figureDecoration);
            EWRectangle vArea = AreaInDrawingUnits;
            // Each figure whose Intersects answers true for the area is added with AddSelection,
            // so nothing that is already selected is dropped here.
            List<Figure> vSelectedFigures = drawingView.Drawing.AllFigures.Where(_ => _.Intersects(vArea)).ToList();
            vSelectedFigures.ForEach(drawingView.AddSelection);
        }

        #endregion
    }
}
