using System;

namespace Meltetix.Actions {
	/// <summary>
	/// An action that sets one value in its context. A continuous edit (a slider drag) sends many
	/// values with aFinal false and then the committed one with aFinal true.
	/// </summary>
	public interface ValueAction<T> : ContextSensitive {
		Type ValueType { get; }

		void SetValue(object aContext, T aValue, bool aFinal);

		/// <summary>
		/// The context the action is bound to; null when it takes the context from each call.
		/// </summary>
		object Context {
			get { return null; }
		}

		/// <summary>
		/// The value last set through this property; setting it applies it as a final value to
		/// the action's context.
		/// </summary>
		T Value {
			get {
				object vValue = ActionAttachments.Get(this, nameof(Value));
				return vValue == null ? default(T) : (T) vValue;
			}
			set {
				ActionAttachments.Set(this, nameof(Value), value);
				SetValue(Context, value, true);
			}
		}
	}
}
