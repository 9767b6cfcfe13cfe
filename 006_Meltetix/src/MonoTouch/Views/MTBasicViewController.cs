namespace Meltetix.MonoTouch.Views {
	using System;
	using global::MonoTouch.UIKit;

	/// <summary>
	/// Base of the app's screens: their toolbar items, the left bar button, and an Edit button
	/// that turns editing on (it becomes Done) and off.
	/// </summary>
	public class MTBasicViewController : UIViewController {
		private UIBarButtonItem editButton;
		private UIBarButtonItem doneButton;

		public MTBasicViewController() {}

		public void ReplaceToolBarItems(UIBarButtonItem[] aItems) {
			ToolbarItems = aItems;
		}

		public UIBarButtonItem LeftBarButtonItem {
			set { NavigationItem.LeftBarButtonItem = value; }
		}

		/// <summary>
		/// Shows the Edit button in the navigation bar, or takes it (and Done) away.
		/// </summary>
		public void SetEditButton(bool aShown) {
			if (editButton == null) {
				editButton = new UIBarButtonItem(UIBarButtonSystemItem.Edit, HandleEdit);
				doneButton = new UIBarButtonItem(UIBarButtonSystemItem.Done, (aSender, aArgs) => EditButtonDone());
			}
			NavigationItem.RightBarButtonItem = aShown ? (Editing ? doneButton : editButton) : null;
		}

		/// <summary>
		/// Leaves editing; a Done button turns back into Edit.
		/// </summary>
		public void EditButtonDone() {
			SetEditing(false, true);
			if (NavigationItem.RightBarButtonItem == doneButton) NavigationItem.RightBarButtonItem = editButton;
		}

		private void HandleEdit(object aSender, EventArgs aArgs) {
			SetEditing(true, true);
			NavigationItem.RightBarButtonItem = doneButton;
		}
	}
}
