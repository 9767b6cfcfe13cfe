namespace Meltetix.MonoTouch.Menus {
	using System.Drawing;
	using global::MonoTouch.UIKit;

	/// <summary>
	/// The table an MTMenuViewController shows its entries in.
	/// </summary>
	public class MTMenuView : UITableView {
		public MTMenuView(RectangleF aFrame, UITableViewStyle aStyle)
			: base(aFrame, aStyle) {}

		/// <summary>
		/// Whether the menu asked for separators of its own between the rows.
		/// </summary>
		public bool SyntheticSeparator { get; set; }
	}
}
