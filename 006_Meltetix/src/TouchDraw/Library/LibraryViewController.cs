namespace Meltetix.TouchDraw.Library
{
	using System;

	using Meltetix.Actions;
	using IxdeRia;
	using IxdeRia.Core;
	using IxdeRia.Graphics;
	using IxdeRia.Persistence;
	using IxdeRia.Serialization.Format;
	using IxdeRia.Tools;
	using Meltetix.Menus;
	using Meltetix.MonoTouch.Actions;
	using Meltetix.MonoTouch.Drawing;
	using Meltetix.MonoTouch.Menus;
	using Meltetix.MonoTouch.Menus.MTActions;
	using Meltetix.MonoTouch.Views;
	using Meltetix.Pen;
	using Meltetix.TouchDraw;
	using Meltetix.TouchDraw.Actions.Startup;
	using Meltetix.TouchDraw.Editor;
	using Meltetix.TouchDraw.Library;
	using Meltetix.TouchDraw.StencilLibrary;
	using Meltetix.TouchDraw.Toolbar;
	using Meltetix.TouchDraw.Views.TouchDraw;

	using global::MonoTouch.Foundation;
	using global::MonoTouch.UIKit;

	/// <summary>
	/// Screen listing the stencil libraries for a drawing editor, with Edit/Done buttons and a New
	/// Library action.
	/// </summary>
	public class LibraryViewController : MTBasicViewController
	{
		private readonly LibraryModel libraryModel;

		private readonly StencilModel stencilModel;

		private readonly EditorLibraryManager libraryManager;

		private readonly UIBarButtonItem editButton;

		/// <summary>
		/// The editor controller this screen was opened from; it is passed in through the
		/// constructor.
		/// </summary>
		private readonly TDDrawingEditorController parentController;

		private UIBarButtonItem doneButton;

		private LibraryEntryViewController libraryEntryController;

		private LibraryView libraryView;

		/// <summary>
		/// Holds a notification observer token; keeping the reference is what allows the observer
		/// to be removed later.
		/// </summary>
		private NSObject obs2;

		/// <summary>
		/// Counter used for retrying an operation; it is an int and starts at zero.
		/// </summary>
		private int retryCount;

		private readonly UIBarButtonItem[] toolbarItems;

		/// <summary>
		/// Set from outside through the write-only PopoverController property; it stays null until
		/// then.
		/// </summary>
		private UIPopoverController popoverController;

		/// <summary>
		/// Starts false.
		/// </summary>
		private bool defaultsInitialized = false;

		public LibraryViewController(TDDrawingEditorController aParentController)
		{
		}

		public TDDrawingEditorController ParentController
		{
			get;
		}

		public EditorLibraryManager LibraryManager
		{
			get;
		}

		public UIPopoverController PopoverController
		{
			set { this.popoverController = value; }
		}

		/// <summary>
		/// Takes the library's old and new positions because a rename can move the entry to a
		/// different index.
		/// </summary>
		private void HandleLibraryRenamed(int aOldIndex, int aNewIndex, string aName)
		{
		}

		private void HandleLibraryDeleted(int aIndex)
		{
		}

		private void HandleLibraryAdded(int aIndex, LibraryFigure aLibrary)
		{
		}

		public void HandleEditButton(object aSender, EventArgs aEventArgs)
		{
		}

		public void HandleDoneButton(object aSender, EventArgs aEventArgs)
		{
		}

		/// <summary>
		/// Async void: exceptions thrown after the first await are not returned to the caller, and
		/// the caller cannot wait for it to finish.
		/// </summary>
		public async void HandleNewLibrary(object aSender, EventArgs aEventArgs)
		{
		}

		public override void ViewWillDisappear(bool animated)
		{
		}

		/// <summary>
		/// Async void override: the UI does not wait for any awaited work started here.
		/// </summary>
		public async override void ViewDidAppear(bool animated)
		{
		}
	}
}
