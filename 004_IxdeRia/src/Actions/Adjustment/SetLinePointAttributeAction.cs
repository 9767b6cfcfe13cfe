using System;
using Meltetix.Actions;
using IxdeRia.Graphics;

namespace IxdeRia.Actions.Adjustment {
    /// <summary>
    /// Sets one coordinate of a point of the selected lines: x when horizontal, else y.
    /// </summary>
    public class SetLinePointAttributeAction : ValueAction<float>, ContextSensitive {

        private readonly SetLinePointAction delegateAction;
        private readonly PointType pointType;
        private readonly bool horizontal;

        /// <summary>
        /// Creates its own SetLinePointAction rather than taking one in.
        /// </summary>
        public SetLinePointAttributeAction(PointType aPointType, bool aHorizontal) {
            delegateAction = new SetLinePointAction(aPointType);
            pointType = aPointType;
            horizontal = aHorizontal;
        }

        #region ContextSensitive implementation

        public Type ValueType {
            get { return typeof(float); }
        }

        #endregion

        #region ValueAction implementation

        /// <summary>
        /// The other coordinate stays the one the point of the first selected line has.
        /// </summary>
        public void SetValue(object aContext, float aValue, bool aFinal) {
            EWImmutablePoint vPoint = delegateAction.GetValue(aContext);
            delegateAction.SetValue(aContext, horizontal ? new EWPoint(aValue, vPoint.y) : new EWPoint(vPoint.x, aValue), aFinal);
        }

        #endregion
    }
}
