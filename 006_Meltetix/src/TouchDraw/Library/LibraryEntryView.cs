/*
 * Lays out one library's stencils, with a 44-point toolbar on top and the table below it. The
 * table gets LibraryEntryTableDelegate for selection and LibraryEntryDataSource for rows, both
 * built from the controller. The toolbar's Add button calls HandleAddEntry, and its Share button
 * calls HandleShareLibrary, which is hidden on phones. Everything is built in Initialize, which
 * the constructor calls.
 */
using IxdeRia.Core;
using IxdeRia.Util;
using Meltetix.Undo;
using Meltetix.Undo.Edit;
using Meltetix.Menus;
using Meltetix.MonoTouch.Util;

using System;
using System.Drawing;


using MonoTouch.UIKit;
using MonoTouch.Foundation;

namespace Meltetix.TouchDraw.Library
{
	public class LibraryEntryView : UIView
	{
		private readonly LibraryEntryViewController controller;
		UIButton addEntryButton;
		UIButton shareLibraryButton;
		UITableViewController tableController;
		LibraryEntryDataSource dataSource;

		public LibraryEntryView (RectangleF aRect, LibraryEntryViewController aController) : base (aRect)
		{
			controller = aController;
			BackgroundColor = UIColor.White;
			Initialize ();
		}


		public LibraryEntryViewController Controller {
			get { return controller; }
		}

		public UITableViewController TableController {
			get { return tableController; }
		}

		public LibraryEntryDataSource DataSource {
			get { return dataSource; }
		}

		/// <summary>
		/// Contains no await, so it runs to the end synchronously, and every field is set when the
		/// constructor returns.
		/// </summary>
		protected virtual async void Initialize () {

			tableController = new UITableViewController ();
			tableController.TableView.BackgroundColor = UIColor.White;
			tableController.TableView.Delegate = new LibraryEntryTableDelegate (controller);

			dataSource = new LibraryEntryDataSource (controller);
			tableController.TableView.DataSource = dataSource;

			addEntryButton = UIButton.FromType (UIButtonType.RoundedRect);
			addEntryButton.BackgroundColor = null;
			// This frame is only a start; SizeToFit later shrinks or grows the button to its
			// title.
			addEntryButton.Frame = new RectangleF (5, 5, 200, 40);
			addEntryButton.ContentHorizontalAlignment = UIControlContentHorizontalAlignment.Left;
			addEntryButton.Font = UIFont.BoldSystemFontOfSize (14);
			addEntryButton.SetTitle (Strings.AddFigureRow, UIControlState.Normal);
			addEntryButton.SetTitleColor (UIColor.FromRGB (49, 78, 121), UIControlState.Normal);
			addEntryButton.SetTitleColor (UIColor.FromRGB (169, 198, 240), UIControlState.Highlighted);
			addEntryButton.TouchUpInside += controller.HandleAddEntry;

			var shareLibraryImage = UIImage.FromFile("contents/images/ShareIcon.png");

			shareLibraryButton = new UIButton(new RectangleF(5, 5, 24, 34));
			shareLibraryButton.BackgroundColor = null;
			shareLibraryButton.ContentHorizontalAlignment = UIControlContentHorizontalAlignment.Center;
			shareLibraryButton.VerticalAlignment = UIControlContentVerticalAlignment.Center;
			shareLibraryButton.SetImage(shareLibraryImage, UIControlState.Normal);
			shareLibraryButton.Font = UIFont.BoldSystemFontOfSize (14);
			shareLibraryButton.SetTitle (Strings.ShareFiguresNow, UIControlState.Normal);
			shareLibraryButton.SetTitleColor (UIColor.FromRGB (49, 78, 121), UIControlState.Normal);
			shareLibraryButton.SetTitleColor (UIColor.FromRGB (169, 198, 240), UIControlState.Highlighted);
			shareLibraryButton.TouchUpInside += controller.HandleShareLibrary;
			// Hidden on phones, while its 25-point toolbar slot is still added.
			if (Utility.IsPhone)
				shareLibraryButton.Hidden = true;

			addEntryButton.SizeToFit ();

			// Sized to the screen width rather than this view's bounds. The Add item is 203 points
			// wide on pad and 180 elsewhere.
			var toolbar = new UIToolbar (new RectangleF (0f, 0f, Utility.ScreenWidth, 44f)) {
				Items = new UIBarButtonItem[] { new UIBarButtonItem (addEntryButton) { Width = Utility.IsPad ? 203 : 180 }, new UIBarButtonItem (shareLibraryButton) { Width = 25 }}
			};

			foreach (UIBarButtonItem item in toolbar.Items)
				item.Style = UIBarButtonItemStyle.Plain;
			toolbar.Translucent = false;
			toolbar.ClipsToBounds = true;

			// The table lies under the toolbar.
			AddSubview (toolbar);
			AddSubview (tableController.TableView);
		}

		public override void LayoutSubviews ()
		{
			base.LayoutSubviews ();
			// The table starts below the 44-point toolbar. For bounds of 320×480, it is placed at
			// y 44 with a height of 436.
			tableController.TableView.Frame = new RectangleF (0, 44, Bounds.Width, Bounds.Height - 44);
		}
	}
}
