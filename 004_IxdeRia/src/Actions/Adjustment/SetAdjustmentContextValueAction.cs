using System;
using Meltetix.Actions;
using IxdeRia.Core;
using IxdeRia.Graphics;
using IxdeRia.Graphics.Shapes;
using Meltetix.Preferences;

namespace IxdeRia.Actions.Adjustment {
    /// <summary>
    /// Writes one float into AdjustmentContext, with the field picked by type.
    /// </summary>
    public class SetAdjustmentContextValueAction : ValueAction<float>, ContextSensitive {
        private readonly AdjustmentContextValueType type;

        public SetAdjustmentContextValueAction(AdjustmentContextValueType aType) {
        }

        public Type ValueType {
            get { return typeof(float); }
        }

        public void SetValue(object aContext, float aValue, bool aFinal) {
        }
    }
}
