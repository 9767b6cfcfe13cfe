using Meltetix.Actions;
using IxdeRia.Core;
using IxdeRia.Graphics;
using IxdeRia.Undo.Changes;

namespace IxdeRia.Actions {

    /// <summary>
    /// Forwards every call to the wrapped action. It adds one thing: the ValueUpdated event after
    /// each SetValue.
    /// </summary>
    public class NotifyingUndoAwareValueAction<TValue> : ValueActionWithDefault<TValue>, UndoAwareValueAction<TValue> {
		readonly ValueActionWithDefault<TValue> wrapped;
		
        public NotifyingUndoAwareValueAction(ValueActionWithDefault<TValue> aDelegate) {
			this.wrapped = aDelegate;
        }

		public bool Dirty {
			get {
				return this.wrapped.Dirty;
			}
		}

		public event System.Action<TValue> ValueUpdated;
		
		public void ResetState() {
			this.wrapped.ResetState();
		}

		public void SetValue(object aContext, TValue aValue, bool aFinal) {
			this.wrapped.SetValue(aContext, aValue, aFinal);
			
			// Raised only after the wrapped action has applied the value, for final and
			// intermediate updates alike. SetDefaultValue does not raise it.
			if (this.ValueUpdated != null) {
				this.ValueUpdated(aValue);
			}
		}

		public System.Type ValueType {
			get {
				return wrapped.ValueType;
			}
		}

		public bool RegisterUndosOnFinal {
			set {
				this.wrapped.RegisterUndosOnFinal = value;
			}
		}
		
		public void SetDefaultValue(object aContext, TValue aValue) {
			this.wrapped.SetDefaultValue(aContext, aValue);
		}
	}
}
