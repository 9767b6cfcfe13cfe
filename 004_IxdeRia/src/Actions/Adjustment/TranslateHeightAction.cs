/*
 * Sets the height of the selected figures taken as a block. It reads the block's bounds from a
 * TranslateBoundsAction and hands them back with only the height changed, so the figures scale
 * vertically about the block's top edge.
 */
using System;
using Meltetix.Actions;
using IxdeRia.Graphics;

namespace IxdeRia.Actions.Adjustment {
    public class TranslateHeightAction : ValueAction<float>, ContextSensitive {
        private readonly TranslateBoundsAction delegateAction;

        public TranslateHeightAction() {
            delegateAction = new TranslateBoundsAction();
        }

        public Type ValueType {
            get { return typeof(float); }
        }

        /// <summary>
        /// Sets the height of the selection as a whole, keeping its position.
        /// </summary>
        public void SetValue(object aContext, float aValue, bool aFinal) {
            EWRectangle vBounds = delegateAction.GetValue(aContext);
            delegateAction.SetValue(aContext, EWRectangle.FromLTWH(vBounds.x, vBounds.y, vBounds.width, aValue), aFinal);
        }
    }
}
