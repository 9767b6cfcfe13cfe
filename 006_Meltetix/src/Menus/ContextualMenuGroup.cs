namespace Meltetix.Menus {
	using System;
	using System.Threading.Tasks;
	using Meltetix.Actions;

	/// <summary>
	///  Takes a generic ContextualAction and makes a group out of it.
	/// </summary>
	public class ContextualMenuGroup : StandardMenuGroup {
		/// <summary>
		/// These type keys are built from the full type name plus a suffix, so they cannot clash
		/// with the plain type key.
		/// </summary>
		public static readonly string ACTION_WITH_SUBACTIONS = typeof(ContextualMenuGroup).FullName + ".ACTION_WITH_SUBACTIONS";
		public static readonly string TITLEBAR_ACTION_GROUP = typeof(ContextualMenuGroup).FullName + ".TITLEBAR_ACTION_GROUP";

		private readonly ContextualAction action;
		private readonly AsyncContextualAction asyncAction;
		private readonly object context;

		public ContextualMenuGroup(object aContext, string aId, ContextualAction aAction)
			: base(aId, aAction.Name ?? aId) {
			context = aContext;
			action = aAction;
		}

		public bool IsActionAsync {
			get { return asyncAction != null; }
		}

		/// <summary>
		/// The action run on the group's context, or on the provider when the group has none;
		/// its result tells whether it ran.
		/// </summary>
		public Func<Task<bool>> GetAction(ContextProvider aContextProvider) {
			return () => {
				object vContext = context ?? aContextProvider;
				if (!action.GetEnabled(vContext)) return Task.FromResult(false);
				action.Invoke(vContext);
				return Task.FromResult(true);
			};
		}

		public Func<Task<bool>> GetAsyncAction(ContextProvider aContextProvider) {
			return async () => {
				object vContext = context ?? aContextProvider;
				if (!asyncAction.GetEnabled(vContext)) return false;
				await asyncAction.InvokeAsync(vContext);
				return true;
			};
		}

		/// <summary>
		/// Runs the plain or the async action, whichever the group holds.
		/// </summary>
		public new Task<bool> Action(ContextProvider aContextProvider) {
			return (IsActionAsync ? GetAsyncAction(aContextProvider) : GetAction(aContextProvider))();
		}

		/// <summary>
		/// The follow-up once the action has run; groups that have one override it.
		/// </summary>
		public virtual Task ContextualHandledAction(ContextProvider aContextProvider) {
			return Task.CompletedTask;
		}

		public ContextualAction ContextualAction {
			get { return action; }
		}

		public string ContextualActionName {
			// Uses the async action's name when one is set, otherwise the plain action's name.
			get { return asyncAction == null ? action.Name : asyncAction.Name; }
		}

		public override bool Enabled {
			// Both the action and the group-level check must allow the group.
			get { return (IsActionAsync ? asyncAction.GetEnabled(context) : action.GetEnabled(context)) && base.Enabled; }
		}
	}
}
