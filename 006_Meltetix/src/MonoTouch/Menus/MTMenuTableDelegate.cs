namespace Meltetix.MonoTouch.Menus {
	using global::MonoTouch.Foundation;
	using global::MonoTouch.UIKit;
	using Meltetix.Menus;

	/// <summary>
	/// Table delegate for menu rows; selection and accessory taps currently do nothing.
	/// </summary>
	public class MTMenuTableDelegate : UITableViewDelegate {
		private readonly MTMenuViewController mvc;

		public MTMenuTableDelegate(MTMenuViewController aController) {
			mvc = aController;
		}

		public override void RowSelected(UITableView tableView, NSIndexPath indexPath) {}

		public override void AccessoryButtonTapped(UITableView tableView, NSIndexPath indexPath) {}
	}
}
