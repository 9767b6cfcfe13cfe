/*
 * Changes how many pixels one unit of the drawing spans. Each change replaces the drawing's units
 * with a new StandardUnit that copies every other field. The base class registers undo once per
 * continuous edit, using the value from before the first change.
 */
using IxdeRia.Core;
using IxdeRia.Document;
using IxdeRia.Units;
using Meltetix.Undo;

namespace IxdeRia.Actions.Canvas {
    public class SetUnitsPPUAction : UndoAwareDrawingValueActionOnFirstChange<float> {
        public SetUnitsPPUAction() {
        }

        protected override float GetValue(DrawingFigure aFigure) {
            return aFigure.Units.PixelsPerUnit;
        }

        protected override void SetValueImpl(DrawingFigure aFigure, float aValue) {
            UnitOfMeasure vCurrent = aFigure.Units;
            // Only PixelsPerUnit differs. With major 1 and 10 subdivisions, raising it from 72 to
            // 100 widens the grid step of GridConstrainer from 7.2 to 10 pixels.
            StandardUnit vUnits = new StandardUnit(aValue, vCurrent.Major, vCurrent.Subdivisions, vCurrent.Abreviation, vCurrent.Name, vCurrent.UnitsPerInch, vCurrent.UnitsPerCentimeter, vCurrent.IsMetric);
		    this.SetDrawingProperty((DrawingFigure aDrawing) => aDrawing.Units = vUnits);
        }

        protected override void RegisterUndo(DrawingFigure aFigure, float aValue) {
            // When undo runs, the current units are rebuilt with the earlier pixels-per-unit
            // value, so the other fields keep the values they have at that moment.
            this.RegisterUndoForDrawing(this.RegisterDrawingPropertyChangeForUndo("Set ppu", (DrawingFigure aDrawing) => aDrawing.Units.PixelsPerUnit, (DrawingFigure aDrawing, float aPPU) => {
                UnitOfMeasure vUnits = aDrawing.Units;
                aDrawing.Units = new StandardUnit(aPPU, vUnits.Major, vUnits.Subdivisions, vUnits.Abreviation, vUnits.Name, vUnits.UnitsPerInch, vUnits.UnitsPerCentimeter, vUnits.IsMetric);
            }));
        }
    }
}
