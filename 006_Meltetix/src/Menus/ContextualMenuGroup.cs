namespace Meltetix.Menus {
	using Meltetix.Actions;
	using Meltetix.Threading;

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

		public ContextualAction ContextualAction {
			get { return action; }
		}

		public string ContextualActionName {
			// Uses the async action's name when one is set, otherwise the plain action's name.
			get { return asyncAction == null ? action.Name : asyncAction.Name; }
		}

		public override bool Enabled {
			// Both the action and the group-level check must allow the group.
			get { return action.GetEnabled(context) && base.Enabled; }
		}
	}
}
