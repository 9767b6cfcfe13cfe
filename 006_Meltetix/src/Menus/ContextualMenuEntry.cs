namespace Meltetix.Menus {
	using Meltetix.Actions;
	using Meltetix.Threading;

	/// <summary>
	/// Menu entry that runs a contextual action against a stored context.
	/// </summary>
	public class ContextualMenuEntry : StandardMenuEntry {
		private readonly ContextualAction action;
		private readonly object context;

		public override bool Enabled {
			get { return action.GetEnabled(context) && base.Enabled; }
		}
	}
}
