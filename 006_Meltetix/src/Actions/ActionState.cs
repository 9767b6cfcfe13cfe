using System.Collections.Generic;

namespace Meltetix.Actions {
	/// <summary>
	/// The values an editor's value actions were last given, by action. Main holds those applied
	/// to the editor's context (its drawing view).
	/// </summary>
	public class ActionState {
		public ActionState(object aContext) {
			Main = new ActionStateValues(aContext);
		}

		public ActionStateValues Main { get; private set; }
	}

	/// <summary>
	/// Values given to actions on one context.
	/// </summary>
	public class ActionStateValues {
		private readonly object context;
		private readonly Dictionary<object, object> values = new Dictionary<object, object>();

		public ActionStateValues(object aContext) {
			context = aContext;
		}

		/// <summary>
		/// Runs the action on the context with the value, as a final value, and keeps the value.
		/// </summary>
		public void AddValue<T>(ValueAction<T> aAction, T aValue) {
			values[aAction] = aValue;
			aAction.SetValue(context, aValue, true);
		}

		/// <summary>
		/// Keeps the value the context already has for the action, without running the action.
		/// </summary>
		public void KeepValue<T>(ValueAction<T> aAction, T aValue) {
			values[aAction] = aValue;
		}

		internal bool TryGetValue<T>(ValueAction<T> aAction, out T aValue) {
			object vValue;
			bool vFound = values.TryGetValue(aAction, out vValue);
			aValue = vFound ? (T) vValue : default(T);
			return vFound;
		}
	}

	/// <summary>
	/// An action's value in a state, and whether it is only the default (the action was given
	/// none there).
	/// </summary>
	public struct ActionStateValue<T> {
		public T Value;
		public bool IsDefaultValue;
	}

	public static class ActionStateExtensions {
		/// <summary>
		/// The value the state's main values keep for the action; without one, the action's own
		/// value as the default.
		/// </summary>
		public static ActionStateValue<T> GetValue<T>(this ValueAction<T> aAction, ActionState aState) {
			T vValue;
			bool vKept = aState.Main.TryGetValue(aAction, out vValue);
			return new ActionStateValue<T> { Value = vKept ? vValue : aAction.Value, IsDefaultValue = !vKept };
		}
	}
}
