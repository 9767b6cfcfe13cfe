namespace Meltetix.Menus {
	using Meltetix.Actions;

	/// <summary>
	/// Menu entry that runs a contextual action against a stored context.
	/// </summary>
	public class ContextualMenuEntry : StandardMenuEntry {
		private readonly ContextualAction action;
		private readonly object context;

		/// <summary>
		/// Choosing the entry performs the action on the context; the entry is named after the
		/// action, or after its id when the action has no name.
		/// </summary>
		public ContextualMenuEntry(object aContext, string aId, ContextualAction aAction)
			: base(aId, aAction.Name ?? aId, null) {
			context = aContext;
			action = aAction;
			Action = () => {
				action.PerformAction(context, new ActionParameterList());
				return true;
			};
		}

		public override bool Enabled {
			get { return action.GetEnabled(context) && base.Enabled; }
		}
	}
}
