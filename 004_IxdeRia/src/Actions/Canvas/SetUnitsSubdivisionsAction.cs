/*
 * Changes into how many parts each major step of the drawing's units is split. Each change builds
 * a new StandardUnit that copies all the other fields of the current one. The base class registers
 * undo only on the first SetValue after a reset, so a continuous edit undoes as one step.
 */
using IxdeRia.Core;
using IxdeRia.Document;
using IxdeRia.Units;
using Meltetix.Undo;

namespace IxdeRia.Actions.Canvas {
    public class SetUnitsSubdivisionsAction : UndoAwareDrawingValueActionOnFirstChange<int> {
        public SetUnitsSubdivisionsAction() {
        }

        protected override int GetValue(DrawingFigure aFigure) {
            return aFigure.Units.Subdivisions;
        }

        protected override void SetValueImpl(DrawingFigure aFigure, int aValue) {
            UnitOfMeasure vCurrent = aFigure.Units;
            // Only Subdivisions differs. With 72 pixels per unit and major 1, 8 subdivisions give
            // GridConstrainer a grid step of 9 pixels. At 0 subdivisions GridConstrainer leaves
            // points where they are.
            StandardUnit vUnits = new StandardUnit(vCurrent.PixelsPerUnit, vCurrent.Major, aValue, vCurrent.Abreviation, vCurrent.Name, vCurrent.UnitsPerInch, vCurrent.UnitsPerCentimeter, vCurrent.IsMetric);
		    this.SetDrawingProperty((DrawingFigure aDrawing) => aDrawing.Units = vUnits);
        }

        protected override void RegisterUndo(DrawingFigure aFigure, int aValue) {
            // The undo setter rebuilds the drawing's units as they are at undo time and puts back
            // only the earlier subdivision count.
            this.RegisterUndoForDrawing(this.RegisterDrawingPropertyChangeForUndo("Set subdivisions", (DrawingFigure aDrawing) => aDrawing.Units.Subdivisions, (DrawingFigure aDrawing, int aSubdivisions) => {
                UnitOfMeasure vUnits = aDrawing.Units;
                aDrawing.Units = new StandardUnit(vUnits.PixelsPerUnit, vUnits.Major, aSubdivisions, vUnits.Abreviation, vUnits.Name, vUnits.UnitsPerInch, vUnits.UnitsPerCentimeter, vUnits.IsMetric);
            }));
        }
    }
}
