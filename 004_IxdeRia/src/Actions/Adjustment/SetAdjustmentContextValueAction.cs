/*
 * Writes a float into one of AdjustmentContext's four numeric settings, chosen at construction,
 * for the move-by and scale-by commands to read later.
 */
using System;
using Meltetix.Actions;
using IxdeRia.Core;
using IxdeRia.Graphics;

namespace IxdeRia.Actions.Adjustment {
    public class SetAdjustmentContextValueAction : ValueAction<float>, ContextSensitive {
        private readonly AdjustmentContextValueType type;

        public SetAdjustmentContextValueAction(AdjustmentContextValueType aType) {
            type = aType;
        }

        public Type ValueType {
            get { return typeof(float); }
        }

        /// <summary>
        /// The setting changes at once whether the value is final or not, and no undo is
        /// registered; the setters ignore NaN.
        /// </summary>
        public void SetValue(object aContext, float aValue, bool aFinal) {
            // Any other type leaves every setting unchanged.
            switch (type) {
                case AdjustmentContextValueType.MoveByX:
                    AdjustmentContext.MoveByX = aValue;
                    break;
                case AdjustmentContextValueType.MoveByY:
                    AdjustmentContext.MoveByY = aValue;
                    break;
                case AdjustmentContextValueType.ScaleByX:
                    AdjustmentContext.ScaleByX = aValue;
                    break;
                case AdjustmentContextValueType.ScaleByY:
                    AdjustmentContext.ScaleByY = aValue;
                    break;
            }
        }
    }
}
