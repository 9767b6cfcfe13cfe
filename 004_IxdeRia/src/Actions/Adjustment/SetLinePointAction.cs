/*
 * Treats the start or end point of the selected lines as one value: the first line supplies what
 * is shown, and a new point is set on every line taking part. The composite value base stores each
 * line's point before the edit, and RegisterUndo hands the line a setter that puts that point
 * back.
 */
using System.Collections.Generic;
using System.Linq;
using IxdeRia.Core;
using IxdeRia.Figures;
using IxdeRia.Graphics;

namespace IxdeRia.Actions.Adjustment {
    public class SetLinePointAction : UndoAwareSelectionCompositeValueAction<EWImmutablePoint> {
        private readonly PointType pointType;

        public SetLinePointAction(PointType aPointType) {
            pointType = aPointType;
        }

        /// <summary>
        /// The point 1 (start) or 2 (end) of a line.
        /// </summary>
        private int PointNumber {
            // Start maps to 1, and any other point type to 2.
            get { return pointType == PointType.Start ? 1 : 2; }
        }

        /// <summary>
        /// The point of the first line.
        /// </summary>
        protected override EWImmutablePoint GetValueFromSelection(IEnumerable<Figure> aSelectedFigures) {
            AbstractLineFigure vLine = aSelectedFigures.OfType<AbstractLineFigure>().FirstOrDefault();
            // Null when no unlocked line is selected.
            return vLine == null ? null : vLine.GetPointFromNumber(PointNumber);
        }

        protected override EWImmutablePoint GetValueForUndo(Figure aFigure) {
            return ((AbstractLineFigure) aFigure).GetPointFromNumber(PointNumber);
        }

        protected override bool IsInstance(Figure aFigure) {
            return aFigure is AbstractLineFigure;
        }

        protected override bool IsToolApplicable(DrawingView aDrawingView, IEnumerable<Figure> aSelectedFigures) {
            // Counts locked lines too, so the action can be enabled while SetValue, which leaves
            // locked figures out, changes nothing.
            return aSelectedFigures.Any(IsInstance);
        }

        protected override void SetValueForSelection(IEnumerable<Figure> aSelectedFigures, EWImmutablePoint aValue) {
            foreach (AbstractLineFigure vLine in aSelectedFigures.OfType<AbstractLineFigure>()) {
                vLine.SetPoint(PointNumber, aValue);
            }
        }

        protected override void RegisterUndo(Figure aFigure, object aValue) {
            EWImmutablePoint vValue = (EWImmutablePoint) aValue;
            int vNumber = PointNumber;
            aFigure.RegisterUndo((AbstractLineFigure) aFigure, _ => _.SetPoint(vNumber, vValue));
        }
    } 
}
