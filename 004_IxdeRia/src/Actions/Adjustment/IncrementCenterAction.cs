using System;
using IxdeRia.Core;
using IxdeRia.Figures;
using IxdeRia.Graphics;

namespace IxdeRia.Actions.Adjustment {
    public class IncrementCenterAction : UndoAwareSelectionValueAction<EWPoint> {

        private readonly Type type;

        public IncrementCenterAction() {
        }

        /// <summary>
        /// The type is stored but not used by the members shown here.
        /// </summary>
        public IncrementCenterAction(Type aType) {
            type = aType;
        }
		
		protected override void SetValueImpl(Figure aFigure, EWPoint aValue) {
            aFigure.MoveBy(aValue.x, aValue.y);
        }

        protected override void RegisterUndo(Figure aFigure, EWPoint aValue) {
            // Undo moves by the negated amount, which reverses the relative move.
            EWPoint vPoint = new EWPoint(-aValue.x, -aValue.y);
			aFigure.RegisterUndo(t => t.MoveBy(vPoint.x, vPoint.y));
		}
    }
}
