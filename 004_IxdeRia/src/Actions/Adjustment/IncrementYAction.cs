/*
 * Shifts each selected figure sized from its bounds along y by a float, by handing an
 * IncrementBoundsAction a rectangle with only y set, so size stays.
 */
using System;
using Meltetix.Actions;
using IxdeRia.Graphics;

namespace IxdeRia.Actions.Adjustment {
    public class IncrementYAction : ValueAction<float>, ContextSensitive {
        private readonly IncrementBoundsAction delegateAction;

        public IncrementYAction() {
            delegateAction = new IncrementBoundsAction();
        }

        public Type ValueType {
            get { return typeof(float); }
        }

        public void SetValue(object aContext, float aValue, bool aFinal) {
            delegateAction.SetValue(aContext, EWRectangle.FromLTWH(0, aValue, 0, 0), aFinal);
        }
    }
}
