using System;
using Meltetix.Actions;
using IxdeRia.Graphics;

namespace IxdeRia.Actions.Adjustment {
    /// <summary>
    /// Float front end that forwards to a TranslateBoundsAction for height.
    /// </summary>
    public class TranslateHeightAction : ValueAction<float>, ContextSensitive {
        private readonly TranslateBoundsAction delegateAction;

        public TranslateHeightAction() {
        }

        public Type ValueType {
            get { return typeof(float); }
        }

        public void SetValue(object aContext, float aValue, bool aFinal) {
        }
    }
}
