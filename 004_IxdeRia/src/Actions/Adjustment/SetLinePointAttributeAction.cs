using System;
using Meltetix.Actions;

namespace IxdeRia.Actions.Adjustment {
    public class SetLinePointAttributeAction : ValueAction<float>, ContextSensitive {

        private readonly SetLinePointAction delegateAction;
        private readonly PointType pointType;

        /// <summary>
        /// Creates its own SetLinePointAction rather than taking one in.
        /// </summary>
        public SetLinePointAttributeAction(PointType aPointType) {
            delegateAction = new SetLinePointAction(aPointType);
            pointType = aPointType;
        }

        #region ContextSensitive implementation

        public Type ValueType {
            get { return typeof(float); }
        }

        #endregion

        #region ValueAction implementation

        /// <summary>
        /// The value is ignored; this method changes nothing.
        /// </summary>
        public void SetValue(object aContext, float aValue, bool aFinal) {
        }

        #endregion
    }
}
