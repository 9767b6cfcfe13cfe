/*
 * Wraps an optional value action and raises ValueUpdated after each SetValue, so listeners follow
 * every value as it is set. Each member forwards to the wrapped action when there is one. Without
 * one it only notifies: Dirty is false, ValueType is TValue, and ResetState, RegisterUndosOnFinal
 * and SetDefaultValue have no effect.
 */
using Meltetix.Actions;
using IxdeRia.Core;
using IxdeRia.Graphics;
using IxdeRia.Undo.Changes;

namespace IxdeRia.Actions {

    public class NotifyingUndoAwareValueAction<TValue> : ValueActionWithDefault<TValue>, UndoAwareValueAction<TValue> {
		readonly ValueActionWithDefault<TValue> wrapped;
		
        public NotifyingUndoAwareValueAction(ValueActionWithDefault<TValue> aDelegate) {
			this.wrapped = aDelegate;
        }

        /// <summary>
        /// Wraps no action: the actions that share it set their values on it, and it only raises
        /// ValueUpdated.
        /// </summary>
        public NotifyingUndoAwareValueAction() {
        }

		/// <summary>
		/// False whenever no action is wrapped.
		/// </summary>
		public bool Dirty {
			get {
				return this.wrapped != null && this.wrapped.Dirty;
			}
		}

		public event System.Action<TValue> ValueUpdated;
		
		public void ResetState() {
			if (this.wrapped != null) {
				this.wrapped.ResetState();
			}
		}

		/// <summary>
		/// The wrapped action sets the value first, then listeners get the same value. This happens
		/// for intermediate values as well as final ones.
		/// </summary>
		public void SetValue(object aContext, TValue aValue, bool aFinal) {
			if (this.wrapped != null) {
				this.wrapped.SetValue(aContext, aValue, aFinal);
			}
			
			if (this.ValueUpdated != null) {
				this.ValueUpdated(aValue);
			}
		}

		public System.Type ValueType {
			get {
				return wrapped != null ? wrapped.ValueType : typeof(TValue);
			}
		}

		/// <summary>
		/// The flag is write-only here and is lost when no action is wrapped.
		/// </summary>
		public bool RegisterUndosOnFinal {
			set {
				if (this.wrapped != null) {
					this.wrapped.RegisterUndosOnFinal = value;
				}
			}
		}
		
		/// <summary>
		/// Only the wrapped action receives the default value; ValueUpdated is not raised for it.
		/// </summary>
		public void SetDefaultValue(object aContext, TValue aValue) {
			if (this.wrapped != null) {
				this.wrapped.SetDefaultValue(aContext, aValue);
			}
		}
	}
}
