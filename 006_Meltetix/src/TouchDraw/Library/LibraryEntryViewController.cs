/*
 * Controller for one library's stencils. It builds a LibraryEntryView in LoadView and uses Edit
 * and Done buttons to switch the table into and out of editing. It adds the editor's selection as
 * a stencil and mails the exported library as an attachment. When it disappears, it hands the
 * current library back to its parent LibraryViewController.
 */
using MonoTouch.UIKit;
using Meltetix.MonoTouch.Util;
using MonoTouch.Foundation;
using MonoTouch.MessageUI;

using Meltetix.Undo;
using Meltetix.Undo.Edit;
using Meltetix.Menus;
using IxdeRia.Core;
using IxdeRia.Util;

using Meltetix.MonoTouch.Views;

using System;



namespace Meltetix.TouchDraw.Library
{
	public partial class LibraryEntryViewController : MTBasicViewController
	{
		private readonly UIBarButtonItem editButton;

		private readonly EditorLibraryManager libraryManager;
		private readonly LibraryViewController parent;

		private UIBarButtonItem doneButton;

		/// <summary>
		/// Starts at 0; LibraryEntryDataSource copies it when the view is built.
		/// </summary>
		private int entryIndex;
		private LibraryEntryView libraryEntryView;
		private readonly UIBarButtonItem[] toolbarItems;

		private UIPopoverController popoverController;
		private MFMailComposeViewController mailComposer;

		public LibraryEntryViewController (LibraryViewController aParent) : base ()
		{
			parent = aParent;

			libraryManager = aParent.LibraryManager;
			entryIndex = 0;

			editButton = new UIBarButtonItem (UIBarButtonSystemItem.Edit);
			editButton.Clicked += this.HandleEditButton;

			doneButton = new UIBarButtonItem (UIBarButtonSystemItem.Done);
			doneButton.Clicked += this.HandleDoneButton;

			// The toolbar starts with Edit alone; the Done and Edit handlers swap in single-item
			// arrays.
			toolbarItems = new UIBarButtonItem[] { editButton };

		}


		public EditorLibraryManager LibraryManager {
			get { return libraryManager; }
		}

		public int EntryIndex {
			get { return entryIndex; }
		}

		public UIPopoverController PopoverController
		{
			set { popoverController = value; }
		}


		public override void LoadView ()
		{
			// The view is created here, so the data source and its index come into being only when
			// the view loads.
			View = libraryEntryView = new LibraryEntryView (UIScreen.MainScreen.Bounds, this);
			ReplaceToolBarItems (toolbarItems);
		}

		public void HandleEditButton (object aSender, EventArgs aEventArgs)
		{
			libraryEntryView.TableController.TableView.SetEditing (true, true);
			libraryEntryView.TableController.TableView.AllowsSelectionDuringEditing = false;
			ReplaceToolBarItems (new UIBarButtonItem[] { doneButton });
		}

		public void HandleDoneButton (object aSender, EventArgs aEventArgs)
		{
			libraryEntryView.TableController.TableView.SetEditing (false, true);
			libraryEntryView.TableController.TableView.AllowsSelectionDuringEditing = false;
			ReplaceToolBarItems (new UIBarButtonItem[] { editButton });
		}

		/// <summary>
		/// The editor's selection becomes a stencil of the library shown.
		/// </summary>
		public async void HandleAddEntry (object aSender, EventArgs aEventArgs)
		{
			await libraryManager.AddFigureFromSelection ();
			// The table is reloaded in full after the add completes, so the new stencil row
			// appears.
			libraryEntryView.TableController.TableView.ReloadData ();
		}

		public void HandleShareLibrary (object aSender, EventArgs aEventArgs)
		{
			// The exported stream becomes the attachment, named after the sanitized library name
			// plus ".tdl", with that name also used as the subject.
			NSData data = NSData.FromStream(libraryManager.ExportLibrary ());

			SendViaEmail (libraryManager.Library.Name.SanitizeLibraryName (), "application/tdl", data, "tdl");
		}

		public override void ViewWillDisappear (bool animated)
		{
			// The parent's CurrentLibrary is set before the base handler runs.
			parent.CurrentLibrary = libraryManager.Library;
			base.ViewWillDisappear (animated);
		}

		public override void ViewDidAppear (bool animated)
		{
			base.ViewDidAppear (animated);

			// Hide the status bar
			Utility.HideStatusBar ();
		}

		protected void SendViaEmail (string aName, string aMimeType, NSData aData, string aSuffix)
		{
			// Without a mail account only an alert is shown and no composer is created.
			if (!MFMailComposeViewController.CanSendMail) {
				new UIAlertView (Strings.EmailSettings, Strings.ConnectPhone, null, Strings.OK, null).Show ();
			}
			else {
				// Kept in a field until the dismissal completes, at which point the completion
				// clears it.
				mailComposer = new MFMailComposeViewController ();

				// Gets called when the user exits the MFMailComposeViewController:
				mailComposer.Finished += this.HandleMailFinished;

				// Fills in the mail subject:
				mailComposer.SetSubject (aName);

				// Hook up attachment:
				mailComposer.AddAttachmentData (aData, aMimeType, aName + "." + aSuffix);

				// Presented with Utility.ApplyOverCurrentContext rather than directly.
				Utility.ApplyOverCurrentContext(this, mailComposer, true);
			}
		}

		protected void HandleMailFinished(object sender, MFComposeResultEventArgs e)
		{
			// Only Failed shows an alert; every result then dismisses the composer without
			// animation.
			switch (e.Result) {
			case MFMailComposeResult.Cancelled :
				break;

			case MFMailComposeResult.Failed :
				new UIAlertView (Strings.FailedResult, Strings.EmailFailed, null, Strings.OK, null).Show ();
				break;

			case MFMailComposeResult.Saved :
				break;

			case MFMailComposeResult.Sent :
				break;
			}

			// Close message UI
			DismissViewController(false, () => mailComposer = null);
		}
	}
}
