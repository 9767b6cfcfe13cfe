using System;
using Meltetix.Actions;
using IxdeRia.Graphics;

namespace IxdeRia.Actions.Adjustment {
    /// <summary>
    /// Float front end that forwards to a TranslateBoundsAction for width.
    /// </summary>
    public class TranslateWidthAction : ValueAction<float>, ContextSensitive {
        private readonly TranslateBoundsAction delegateAction;

        public TranslateWidthAction() {
        }

        public Type ValueType {
            get { return typeof(float); }
        }

        public void SetValue(object aContext, float aValue, bool aFinal) {
        }
    }
}
