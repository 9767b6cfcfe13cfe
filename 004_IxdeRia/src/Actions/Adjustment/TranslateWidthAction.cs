/*
 * Sets the width of the selected figures taken as a block. It reads the block's bounds from a
 * TranslateBoundsAction and hands them back with only the width changed, so the figures scale
 * horizontally about the block's left edge.
 */
using System;
using Meltetix.Actions;
using IxdeRia.Graphics;

namespace IxdeRia.Actions.Adjustment {
    public class TranslateWidthAction : ValueAction<float>, ContextSensitive {
        private readonly TranslateBoundsAction delegateAction;

        public TranslateWidthAction() {
            delegateAction = new TranslateBoundsAction();
        }

        public Type ValueType {
            get { return typeof(float); }
        }

        /// <summary>
        /// Sets the width of the selection as a whole, keeping its position.
        /// </summary>
        public void SetValue(object aContext, float aValue, bool aFinal) {
            EWRectangle vBounds = delegateAction.GetValue(aContext);
            delegateAction.SetValue(aContext, EWRectangle.FromLTWH(vBounds.x, vBounds.y, aValue, vBounds.height), aFinal);
        }
    }
}
