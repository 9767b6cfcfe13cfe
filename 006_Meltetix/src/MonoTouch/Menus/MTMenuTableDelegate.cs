namespace Meltetix.MonoTouch.Menus {
	using global::MonoTouch.Foundation;
	using global::MonoTouch.UIKit;
	using Meltetix.Menus;

	/// <summary>
	/// Table delegate for menu rows: a selected row goes to the menu controller; accessory taps do
	/// nothing.
	/// </summary>
	public class MTMenuTableDelegate : UITableViewDelegate {
		private readonly MTMenuViewController mvc;

		public MTMenuTableDelegate(MTMenuViewController aController) {
			mvc = aController;
		}

		public override void RowSelected(UITableView tableView, NSIndexPath indexPath) {
			mvc.HandleRowSelected(tableView, indexPath);
		}

		public override void AccessoryButtonTapped(UITableView tableView, NSIndexPath indexPath) {}
	}
}
