/*
 * Maps a float angle onto the fill of selected figures. For each figure that visitAllInSelection
 * reaches whose fill paint exists and is a gradient, it builds a paint with changeGradientAngle
 * applied to the negated value and passes it to delegateAction. By default that delegate is a
 * SetFillPaintAction built with a null argument.
 */
using System;
using Meltetix.Actions;
using Meltetix.Extensions.Linq;
using IxdeRia.Core;
using IxdeRia.Graphics;

namespace IxdeRia.Actions.Fill {
    public class SetFillPaintGradientAngleAction : ValueAction<float>, ContextSensitive {

        private readonly ValueAction<EWPaint> delegateAction;

        public SetFillPaintGradientAngleAction(ValueAction<EWPaint> aDelegate) {
            delegateAction = aDelegate;
        }

        /// <summary>
        /// The angled paint is set as the fill, with undo.
        /// </summary>
        public SetFillPaintGradientAngleAction() : this(new SetFillPaintAction(null)) {
        }

        #region ContextSensitive implementation

        public Type ValueType {
            get { return typeof(float); }
        }

        #endregion

        #region ValueAction implementation

        /// <summary>
        /// A value of 30 is applied as -30; figures with a solid fill or none are skipped.
        /// </summary>
        public void SetValue(object aContext, float aValue, bool aFinal) {
            ((Figure) aContext).visitAllInSelection(t => delegateAction.SetValue(t, t.FillPaint.changeGradientAngle(-aValue), aFinal), 
                                                                             t => null != t.FillPaint
                                                                                  && t.FillPaint.PaintType == EWPaintType.PAINT_TYPE_GRADIENT);
        }

        #endregion
    }
}
