namespace Meltetix.MonoTouch.Menus {
	using global::MonoTouch.UIKit;
	using Meltetix.Menus;

	/// <summary>
	/// Group that supplies its own view controller instead of a table of entries.
	/// </summary>
	public abstract class MTCustomViewEntry : StandardMenuGroup {
		public static readonly string MT_CUSTOM_VIEW_GROUP = typeof(MTCustomViewEntry).FullName + ".MT_CUSTOM_VIEW_GROUP";
		public static readonly string MT_CUSTOM_TITLEBAR_VIEW_GROUP = typeof(MTCustomViewEntry).FullName + ".MT_CUSTOM_TITLEBAR_VIEW_GROUP";

		protected MTCustomViewEntry(string aId, string aName)
			: base(aId, aName) {}

		/// <summary>
		/// Whether the entry stands for a group of its own: a menu it shows goes back to its parent
		/// group after an action only when it does not.
		/// </summary>
		public bool Group { get; set; }

		public abstract UIViewController GetViewController(MTMenuViewController aParent, object aContext);

		public string ActionName {
			get { return Name; }
		}
	}
}
