namespace Meltetix.MonoTouch.Views {
	using System;
	using System.Drawing;
	using System.Linq;
	using global::MonoTouch.UIKit;

	/// <summary>
	/// A toolbar showing, in order, an optional left button that runs an action, its items, a
	/// title and its right items.
	/// </summary>
	public class MTTitledToolbar : UIToolbar {
		/// <summary>
		/// A bar button that runs its Action when tapped.
		/// </summary>
		public class ActionButton : UIBarButtonItem {
			public ActionButton()
				: base((UIImage) null, UIBarButtonItemStyle.Plain, null) {
				Clicked += (aSender, aArgs) => { if (Action != null) Action(); };
			}

			public Action Action { get; set; }
		}

		private static readonly UIBarButtonItem[] NONE = new UIBarButtonItem[0];

		private readonly ActionButton leftButton = new ActionButton();
		private readonly UIBarButtonItem titleItem = new UIBarButtonItem("", UIBarButtonItemStyle.Plain, null) { Enabled = false };
		private bool leftButtonShown;
		private UIBarButtonItem[] items = NONE;
		private UIBarButtonItem[] rightItems = NONE;

		public MTTitledToolbar(RectangleF aFrame)
			: base(aFrame) {}

		public ActionButton LeftButton {
			get { return leftButton; }
		}

		/// <summary>
		/// The items between the left button and the title.
		/// </summary>
		public new UIBarButtonItem[] Items {
			set {
				items = value ?? NONE;
				Compose();
			}
		}

		public UIBarButtonItem[] RightItems {
			set {
				rightItems = value ?? NONE;
				Compose();
			}
		}

		public string Title {
			set {
				titleItem.Title = value;
				Compose();
			}
		}

		/// <summary>
		/// Sets the title, whether the left button shows, and the items (in the given style) on
		/// either side of the title.
		/// </summary>
		public void UpdateToolbarDisplay(string aTitle, bool aShowLeftButton, UIBarButtonItem[] aItems, UIBarButtonItem[] aRightItems,
		                                 UIBarButtonItemStyle aStyle) {
			leftButtonShown = aShowLeftButton;
			titleItem.Title = aTitle;
			items = aItems ?? NONE;
			rightItems = aRightItems ?? NONE;
			foreach (UIBarButtonItem vItem in items.Concat(rightItems)) vItem.Style = aStyle;
			Compose();
		}

		private void Compose() {
			base.Items = (leftButtonShown ? new UIBarButtonItem[] { leftButton } : NONE).Concat(items).Concat(new[] { titleItem }).Concat(rightItems).ToArray();
		}
	}
}
