using System.Collections.Generic;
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
        /// <summary>
        /// Minimum selection size; MakeSelection does not check it.
        /// </summary>
        private const int MINIMUM_SELECTION_SIZE = 20;

        private readonly FigureDecoration figureDecoration;

        private readonly RectangleFigure selectionFigure;
        private readonly EWRectangle selectionRectangle;
        private readonly EWRectangle selectionRectangleInDrawingUnits;

        private float factor;

        /// <summary>
        /// True from the start of a drag until it is cancelled or a selection is made.
        /// </summary>
        private bool vActive;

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
            // one in drawing coordinates.
            vActive = true;
            selectionFigure.Selected = false;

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
            // Only the view rectangle is shrunk by one unit in each direction after setting the
            // corner; the drawing-units rectangle is not.
            selectionRectangle.setTopRightPoint(aViewPoint);
            selectionRectangle.width = selectionRectangle.width - 1;
            selectionRectangle.height = selectionRectangle.height - 1;

            selectionRectangleInDrawingUnits.setTopRightPoint(aDrawingPoint);
        }

        public override void CancelInteraction() {
            vActive = false;
            selectionFigure.Selected = false;
        }

        #endregion

        #region Extra methods

        /// <summary>
        /// Deactivates the tool and selects every figure the query engine reports as intersecting
        /// the view rectangle, scaled by the factor.
        /// </summary>
        private void MakeSelection() {
            vActive = false;
            selectionFigure.Selected = false;
            List<Figure> vSelectedFigures;
            // The query uses the view-coordinate rectangle, not the drawing-units rectangle.
            drawingView.queryEngine.intersectQuery(selectionRectangle, factor, out vSelectedFigures);
            // Figures already selected outside the area are not deselected here.
            vSelectedFigures.For(t => t.Selected = true);

            drawingView.fireSelectionChanged();
        }

        #endregion
    }
}
