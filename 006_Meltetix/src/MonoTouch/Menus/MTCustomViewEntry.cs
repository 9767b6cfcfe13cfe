namespace Meltetix.MonoTouch.Menus {
	using global::MonoTouch.UIKit;
	using Meltetix.Menus;

	/// <summary>
	/// Group that supplies its own view controller instead of a table of entries.
	/// </summary>
	public abstract class MTCustomViewEntry : StandardMenuGroup {
		public static readonly string MT_CUSTOM_VIEW_GROUP = typeof(MTCustomViewEntry).FullName + ".MT_CUSTOM_VIEW_GROUP";
		public static readonly string MT_CUSTOM_TITLEBAR_VIEW_GROUP = typeof(MTCustomViewEntry).FullName + ".MT_CUSTOM_TITLEBAR_VIEW_GROUP";

		public abstract UIViewController GetViewController(MTMenuViewController aParent, object aContext);

		public string ActionName {
			// Reads the Name property, which has only a setter in the base type shown; so this
			// depends on a readable Name elsewhere in the class.
			get { return Name; }
		}
	}
}
