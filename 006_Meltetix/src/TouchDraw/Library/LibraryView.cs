/*
 * Lays out the library list: a toolbar holding an Add-library button wired to the controller's
 * HandleNewLibrary, with the table below it. The table uses LibraryTableDelegate and
 * LibraryDataSource, both built from the controller. The view and the table have no background
 * color of their own.
 */
using IxdeRia.Core;
using IxdeRia.Util;
using Meltetix.Undo;
using Meltetix.Undo.Edit;
using Meltetix.MonoTouch.Util;

using System;
using System.Drawing;


using MonoTouch.UIKit;
using MonoTouch.Foundation;

namespace Meltetix.TouchDraw.Library
{
	public class LibraryView : UIView
	{
		private readonly LibraryViewController controller;
		UIButton addLibraryButton;
		UITableViewController tableController;
		LibraryDataSource dataSource;

		public LibraryView (RectangleF aRect, LibraryViewController aController) : base (aRect)
		{
			controller = aController;
			BackgroundColor = null;
			Initialize ();
		}


		public LibraryViewController Controller {
			get { return controller; }
		}

		public UITableViewController TableController {
			get { return tableController; }
		}

		public LibraryDataSource DataSource {
			get { return dataSource; }
		}

		/// <summary>
		/// Called from the constructor, so an override runs before the subclass constructor's body.
		/// </summary>
		protected virtual void Initialize () {

			tableController = new UITableViewController () {
				TableView = {
					BackgroundColor = null
				}
			};
			tableController.TableView.Delegate = new LibraryTableDelegate (controller);

			dataSource = new LibraryDataSource (controller);
			tableController.TableView.DataSource = dataSource;

			addLibraryButton = UIButton.FromType (UIButtonType.RoundedRect);
			addLibraryButton.BackgroundColor = null;
			// A starting frame; SizeToFit later fits the button to its title.
			addLibraryButton.Frame = new RectangleF (5, 5, 240, 40);
			addLibraryButton.ContentHorizontalAlignment = UIControlContentHorizontalAlignment.Left;
			addLibraryButton.Font = UIFont.BoldSystemFontOfSize (14);
			addLibraryButton.SetTitle (Strings.AddLibraryRow, UIControlState.Normal);
			addLibraryButton.SetTitleColor (UIColor.FromRGB (49, 78, 121), UIControlState.Normal);
			addLibraryButton.SetTitleColor (UIColor.FromRGB (169, 198, 240), UIControlState.Highlighted);
			addLibraryButton.TouchUpInside += controller.HandleNewLibrary;

			addLibraryButton.SizeToFit ();

			// Sized to the screen width, with the Add item fixed at 203 points on every device.
			var toolbar = new UIToolbar (new RectangleF (0f, 0f, Utility.ScreenWidth, 44f))
			{
				Items = new UIBarButtonItem[] { new UIBarButtonItem (addLibraryButton) { Width = 203 } }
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
			// The table starts below the 44-point toolbar; for a height of 600, it is given 556.
			tableController.TableView.Frame = new RectangleF (0, 44, Bounds.Width, Bounds.Height - 44);
		}
	}
}
