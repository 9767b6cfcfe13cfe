using System;
using Meltetix.Actions;
using Meltetix.Extensions.Linq;
using IxdeRia.Core;
using IxdeRia.Graphics;

namespace IxdeRia.Actions.Fill {
    public class SetFillPaintTypeAction : ValueAction<bool>, ContextSensitive {

        private readonly ValueAction<EWPaint> delegateAction;
        private readonly EWPaintType trueValue;
        /// <summary>
        /// Also given each paint the delegate is given, after it.
        /// </summary>
        private readonly ValueAction<EWPaint>[] followers;

        public SetFillPaintTypeAction(ValueAction<EWPaint> aDelegate, EWPaintType aType, params ValueAction<EWPaint>[] aFollowers) {
            delegateAction = aDelegate;
            trueValue = aType;
            followers = aFollowers;
        }

        #region ContextSensitive implementation

        public Type ValueType {
            get { return typeof(bool); }
        }

        #endregion

        #region ValueAction implementation

        /// <summary>
        /// A true value switches each selected paint to the configured type, and a false value
        /// passes the current paint back unchanged. Figures without a fill paint are skipped.
        /// </summary>
        public void SetValue(object aContext, bool aValue, bool aFinal) {
            ((Figure) aContext).visitAllInSelection(t => SetPaint(t, aValue ? Changed(t.FillPaint) : t.FillPaint, aFinal), 
                                                                             t => null != t.FillPaint);
        }

        #endregion

        /// <summary>
        /// The paint of the configured type with aPaint's colours.
        /// </summary>
        protected virtual EWPaint Changed(EWPaint aPaint) {
            return aPaint.changePaintType(trueValue);
        }

        private void SetPaint(Figure aFigure, EWPaint aPaint, bool aFinal) {
            delegateAction.SetValue(aFigure, aPaint, aFinal);
            Array.ForEach(followers, _ => _.SetValue(aFigure, aPaint, aFinal));
        }
    }

    /// <summary>
    /// Makes the fill a plain colour; the solid colour's listeners hear of it too.
    /// </summary>
    public class SetSolidFillPaintTypeAction : SetFillPaintTypeAction {
        public SetSolidFillPaintTypeAction(ValueAction<EWPaint> aDelegate, ValueAction<EWPaint> aSolidNotifier)
            : base(aDelegate, EWPaintType.PAINT_TYPE_COLOR, aSolidNotifier) {
        }
    }

    /// <summary>
    /// Makes the fill a gradient, then sets its stop colours through the gradient colour action.
    /// </summary>
    public class SetLinearFillPaintTypeAction : SetFillPaintTypeAction {
        public SetLinearFillPaintTypeAction(ValueAction<EWPaint> aDelegate, ValueAction<EWPaint> aSolidNotifier, ValueAction<EWPaint> aGradientColorAction)
            : base(aDelegate, EWPaintType.PAINT_TYPE_GRADIENT, aSolidNotifier, aGradientColorAction) {
        }
    }

    /// <summary>
    /// As the linear one, but the gradient grows from the figure's centre to its sides; a gradient
    /// fill keeps its angle and stops.
    /// </summary>
    public class SetRadialFillPaintTypeAction : SetFillPaintTypeAction {
        public SetRadialFillPaintTypeAction(ValueAction<EWPaint> aDelegate, ValueAction<EWPaint> aSolidNotifier, ValueAction<EWPaint> aGradientColorAction)
            : base(aDelegate, EWPaintType.PAINT_TYPE_GRADIENT, aSolidNotifier, aGradientColorAction) {
        }

        protected override EWPaint Changed(EWPaint aPaint) {
            EWGradientPaint vGradient = aPaint as EWGradientPaint ?? (EWGradientPaint) base.Changed(aPaint);
            return new EWGradientPaint(vGradient.Angle, vGradient.Start, vGradient.StartType, 0, new EWPoint(0.5f, 0.5f), vGradient.End, vGradient.EndType, 0.5f,
                                       vGradient.Offsets, vGradient.Colors);
        }
    }
}
