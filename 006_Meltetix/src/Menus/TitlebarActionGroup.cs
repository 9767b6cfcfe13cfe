namespace Meltetix.Menus {
	using Meltetix.Actions;

	/// <summary>
	/// A contextual group shown as a button in the menu's title bar.
	/// </summary>
	public class TitlebarActionGroup : ContextualMenuGroup {
		public TitlebarActionGroup(object aContext, string aId, ContextualAction aAction)
			: base(aContext, aId, aAction) {}
	}
}
