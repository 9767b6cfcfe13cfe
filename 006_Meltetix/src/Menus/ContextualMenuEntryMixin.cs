/*
 * Extension method that lets any menu group add an entry which, when chosen, performs a contextual
 * action on the given context.
 */
namespace Meltetix.Menus {
	using Meltetix.Actions;

	public static class ContextualMenuEntryMixin {
		public static void AddContextualEntry(this MenuGroup aTarget, object aContext, string aId, ContextualAction aAction) {
			aTarget.AddEntry(new ContextualMenuEntry(aContext, aId, aAction));
		}
	}
}
