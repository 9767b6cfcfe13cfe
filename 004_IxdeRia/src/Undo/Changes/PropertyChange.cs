using System;

namespace IxdeRia.Undo.Changes {

    /// <summary>
    /// A named change of one property, given as its getter and setter on the target type
    /// (a drawing, a stroked or a blendable figure), so that the old value can be read before
    /// the change and written back on undo.
    /// </summary>
    public class PropertyChange<TValue> {
        private readonly string label;
        private readonly Delegate getter;
        private readonly Delegate setter;

        /// <param name="aGetter">A function from the target to the value.</param>
        /// <param name="aSetter">An action (or function) taking the target and the value.</param>
        public PropertyChange(string aLabel, Delegate aGetter, Delegate aSetter) {
            label = aLabel;
            getter = aGetter;
            setter = aSetter;
        }

        public string Label {
            get { return label; }
        }

        public TValue GetValue(object aTarget) {
            return (TValue) getter.DynamicInvoke(aTarget);
        }

        public void SetValue(object aTarget, TValue aValue) {
            setter.DynamicInvoke(aTarget, aValue);
        }
    }
}
