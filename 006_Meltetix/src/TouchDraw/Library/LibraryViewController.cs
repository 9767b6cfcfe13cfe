/*
 * Lists the editor's shape libraries in a panel, using a library manager made for the editor
 * controller. While the panel is on screen it follows the library model's add, delete and rename
 * events and updates its table: a rename moves the row, while an add or a delete reloads every
 * row. Each appearance subscribes and refreshes the model, and each disappearance unsubscribes, so
 * one subscription is held while the panel shows. Edit and Done switch the table in and out of
 * editing.
 */
namespace Meltetix.TouchDraw.Library
{
	using System;

	using Meltetix.Actions;
	using IxdeRia;
	using IxdeRia.Core;
	using IxdeRia.Graphics;
	using IxdeRia.Persistence;
	using IxdeRia.Tools;
	using Meltetix.Menus;
	using Meltetix.MonoTouch.Drawing;
	using Meltetix.MonoTouch.Menus;
	using Meltetix.MonoTouch.Views;
	using Meltetix.Pen;
	using Meltetix.TouchDraw;
	using Meltetix.TouchDraw.Actions.Startup;
	using Meltetix.TouchDraw.Editor;
	using Meltetix.TouchDraw.Library;

	using global::MonoTouch.Foundation;
	using global::MonoTouch.UIKit;

	public class LibraryViewController : MTBasicViewController
	{
		private readonly LibraryModel libraryModel;

		private readonly StencilModel stencilModel;

		private readonly EditorLibraryManager libraryManager;

		private readonly UIBarButtonItem editButton;

		private readonly TDDrawingEditorController parentController;

		private UIBarButtonItem doneButton;

		private LibraryEntryViewController libraryEntryController;

		private LibraryView libraryView;

		private NSObject obs2;

		private int retryCount;

		private readonly UIBarButtonItem[] toolbarItems;

		private UIPopoverController popoverController;

		private bool defaultsInitialized = false;

		public LibraryViewController(TDDrawingEditorController aParentController)
		{
			this.parentController = aParentController;
			// The library and stencil models come from this manager and are kept for the life of
			// the panel.
			this.libraryManager = new EditorLibraryManager(aParentController);
			this.libraryModel = this.libraryManager.LibraryModel;
			this.stencilModel = this.libraryManager.StencilModel;

			this.editButton = new UIBarButtonItem(UIBarButtonSystemItem.Edit);
			this.editButton.Clicked += this.HandleEditButton;

			this.doneButton = new UIBarButtonItem(UIBarButtonSystemItem.Done);
			this.doneButton.Clicked += this.HandleDoneButton;

			// Outside editing the toolbar holds only Edit; editing swaps in Done.
			this.toolbarItems = new UIBarButtonItem[] { this.editButton };
		}

		public TDDrawingEditorController ParentController
		{
			get { return this.parentController; }
		}

		public EditorLibraryManager LibraryManager
		{
			get { return this.libraryManager; }
		}

		/// <summary>
		/// The library the stencil screen showed last.
		/// </summary>
		public LibraryFigure CurrentLibrary
		{
			get;
			set;
		}

		public UIPopoverController PopoverController
		{
			set { this.popoverController = value; }
		}

		private void HandleLibraryRenamed(int aOldIndex, int aNewIndex, string aName)
		{
			// Rows count from the search row, so a library's row is its index plus one.
			if (aOldIndex != aNewIndex)
				this.libraryView.TableController.TableView.MoveRow(NSIndexPath.FromRowSection(aOldIndex + 1, 0), NSIndexPath.FromRowSection(aNewIndex + 1, 0));
		}

		private void HandleLibraryDeleted(int aIndex)
		{
			// The index isn't used: the whole table reloads.
			this.libraryView.TableController.TableView.ReloadData();
		}

		private void HandleLibraryAdded(int aIndex, LibraryFigure aLibrary)
		{
			this.libraryView.TableController.TableView.ReloadData();
		}

		public override void LoadView()
		{
			// The view and its table exist only after this, and the table handlers go through
			// libraryView.
			this.View = this.libraryView = new LibraryView(UIScreen.MainScreen.Bounds, this);
			this.ReplaceToolBarItems(this.toolbarItems);
		}

		public void HandleEditButton(object aSender, EventArgs aEventArgs)
		{
			// Editing is turned on with animation, and the toolbar shows Done in place of Edit.
			this.libraryView.TableController.TableView.SetEditing(true, true);
			this.ReplaceToolBarItems(new UIBarButtonItem[] { this.doneButton });
		}

		public void HandleDoneButton(object aSender, EventArgs aEventArgs)
		{
			this.libraryView.TableController.TableView.SetEditing(false, true);
			this.ReplaceToolBarItems(this.toolbarItems);
		}

		public async void HandleNewLibrary(object aSender, EventArgs aEventArgs)
		{
			// While the panel is on screen, the new row shows through the LibraryAdded handler.
			await this.libraryModel.AddNewLibrary();
		}

		/// <summary>
		/// The list stops following the libraries while it is away, and the stencils shown over it
		/// go with it.
		/// </summary>
		public override void ViewWillDisappear(bool animated)
		{
			if (this.PresentedViewController != null)
				this.DismissViewController(false, null);
			// These removals match the subscriptions in ViewDidAppear, so handlers don't pile up
			// over repeated showings.
			this.libraryModel.LibraryAdded -= this.HandleLibraryAdded;
			this.libraryModel.LibraryDeleted -= this.HandleLibraryDeleted;
			this.libraryModel.LibraryRenamed -= this.HandleLibraryRenamed;
			base.ViewWillDisappear(animated);
		}

		public async override void ViewDidAppear(bool animated)
		{
			base.ViewDidAppear(animated);
			// The handlers are in place before the refresh runs.
			this.libraryModel.LibraryAdded += this.HandleLibraryAdded;
			this.libraryModel.LibraryDeleted += this.HandleLibraryDeleted;
			this.libraryModel.LibraryRenamed += this.HandleLibraryRenamed;

			// Libraries added while the list was away, such as imported ones, show too.
			await this.libraryModel.RefreshAsync();
			// Reloaded after the refresh completes, so the rows match the refreshed model.
			this.libraryView.TableController.TableView.ReloadData();
		}
	}
}
