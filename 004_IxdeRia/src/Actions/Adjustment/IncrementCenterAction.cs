/*
 * Moves figures by an offset rather than to a position: the value given is a delta applied with
 * Move, and undo moves back by its negation, so an increment of (5, -3) registers a move of (-5,
 * 3). An optional type limits which figures count.
 */
using System;
using IxdeRia.Core;
using IxdeRia.Figures;
using IxdeRia.Graphics;

namespace IxdeRia.Actions.Adjustment {
    public class IncrementCenterAction : UndoAwareSelectionValueAction<EWPoint> {

        /// <summary>
        /// With the parameterless constructor this stays null, and IsInstance then accepts every
        /// figure.
        /// </summary>
        private readonly Type type;

        public IncrementCenterAction() {
        }

        /// <summary>
        /// Only figures of aType are moved.
        /// </summary>
        public IncrementCenterAction(Type aType) {
            type = aType;
        }
		
		protected override EWPoint GetValue(Figure aFigure) {
            return new EWPoint(aFigure.Center);
        }

        protected override bool IsInstance(Figure aFigure) {
            return type == null || type.IsInstanceOfType(aFigure);
        }

		protected override void SetValueImpl(Figure aFigure, EWPoint aValue) {
            aFigure.Move(aValue.x, aValue.y);
        }

        protected override void RegisterUndo(Figure aFigure, EWPoint aValue) {
            EWPoint vPoint = new EWPoint(-aValue.x, -aValue.y);
			aFigure.RegisterUndo(t => t.Move(vPoint.x, vPoint.y));
		}
    }
}
