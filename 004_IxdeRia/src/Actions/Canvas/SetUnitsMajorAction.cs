/*
 * Changes the major spacing of the drawing's units. A unit cannot be edited in place, so each
 * change builds a new StandardUnit that copies every other field of the current unit. The base
 * class registers undo only on the first change of an edit, so dragging the value through many
 * steps undoes as one.
 */
using IxdeRia.Core;
using IxdeRia.Document;
using IxdeRia.Units;
using Meltetix.Undo;

namespace IxdeRia.Actions.Canvas {
    public class SetUnitsMajorAction : UndoAwareDrawingValueActionOnFirstChange<float> {
        public SetUnitsMajorAction() {
        }

        protected override float GetValue(DrawingFigure aFigure) {
            return aFigure.Units.Major;
        }

        protected override void SetValueImpl(DrawingFigure aFigure, float aValue) {
            UnitOfMeasure vCurrent = aFigure.Units;
            // Only Major differs from the current unit. For example, a unit with 72 pixels per
            // unit, major 1 and 8 subdivisions set to major 2 becomes 72, 2 and 8.
            StandardUnit vUnits = new StandardUnit(vCurrent.PixelsPerUnit, aValue, vCurrent.Subdivisions, vCurrent.Abreviation, vCurrent.Name, vCurrent.UnitsPerInch, vCurrent.UnitsPerCentimeter, vCurrent.IsMetric);
		    this.SetDrawingProperty((DrawingFigure aDrawing) => aDrawing.Units = vUnits);
        }

        protected override void RegisterUndo(DrawingFigure aFigure, float aValue) {
            // The undo setter rebuilds the unit from whatever the drawing's units are when it
            // runs. Fields changed in the meantime, such as subdivisions, keep their current
            // values, and only Major is put back.
            this.RegisterUndoForDrawing(this.RegisterDrawingPropertyChangeForUndo("Set major", (DrawingFigure aDrawing) => aDrawing.Units.Major, (DrawingFigure aDrawing, float aMajor) => {
                UnitOfMeasure vUnits = aDrawing.Units;
                aDrawing.Units = new StandardUnit(vUnits.PixelsPerUnit, aMajor, vUnits.Subdivisions, vUnits.Abreviation, vUnits.Name, vUnits.UnitsPerInch, vUnits.UnitsPerCentimeter, vUnits.IsMetric);
            }));
        }
    }
}
