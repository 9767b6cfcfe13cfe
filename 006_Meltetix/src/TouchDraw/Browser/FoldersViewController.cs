/*
 * Shows the folders of one VFS directory in a table and keeps that list in step with rename and
 * update events and with Dropbox synching. The constructor subscribes to two DONE-phase activity
 * callbacks and four VFS events. It also pushes the view's outline onto the detail controller's
 * outline stack; ViewWillDisappear pops that outline again. Loading is driven from ViewWillAppear,
 * ViewDidAppear and the activity callbacks, which coordinate through the shared loading and
 * dontRefresh flags. Tapping a row either opens that folder through the master controller or, on
 * the error row, retries the load or logs in.
 */
using System;
using Meltetix.MonoTouch.Views;
using MonoTouch.UIKit;
using GalviZo;
using MonoTouch.Foundation;
using System.Threading.Tasks;

namespace Meltetix.TouchDraw.Browser
{
	public partial class FoldersViewController: MTAutoscrollingViewController
	{
		/// <summary>
		/// Taken from the view once at construction and used for edit mode; the TableView property
		/// reads the view's table afresh instead.
		/// </summary>
		private readonly UITableView tableView;
		/// <summary>
		/// The Done and Edit buttons replace each other as the single toolbar item when editing
		/// starts and ends.
		/// </summary>
		private readonly UIBarButtonItem doneButton;
		private readonly UIBarButtonItem editButton;

		/// <summary>
		/// Owns the outline stack this level pushes to and pops from, and hides the view while a
		/// folder is being selected.
		/// </summary>
		private readonly DetailViewController controller;
        /// <summary>
        /// Null for the root browser built by the three-argument constructor; only
        /// ViewWillDisappear checks it.
        /// </summary>
        private readonly FoldersViewController parentFVC;
        private readonly FoldersView foldersView;
            
        private bool inSelect;
        private VFSDirectory directory;
        /// <summary>
        /// True while ViewWillAppear's load runs, or when ReloadAfterActivity marks a load for
        /// later. ViewDidAppear acts only while it is true, and WaitForLoadAfterActivity waits only
        /// then.
        /// </summary>
        private bool loading;
        /// <summary>
        /// A one-shot skip of the next ViewWillAppear refresh; ViewWillAppear clears it again.
        /// </summary>
        private bool dontRefresh;

        private readonly object activityLock;

        public static FoldersViewController ActiveController;


        public FoldersViewController (DetailViewController aController, VFSDirectory aDirectory, 
            UIBarButtonItem[] aToolbarItems, FoldersViewController aParentFVC): base(aToolbarItems)
		{
            // Both callbacks run on an activity's DONE phase. Each reads IsViewLoaded, Superview
            // and loading to decide whether to load now, defer the load, or wait for one already
            // running.
            ActivityHandler.Instance.RegisterActivity(ActivityPhase.DONE, this.ReloadAfterActivity);
            ActivityHandler.Instance.RegisterActivity(ActivityPhase.DONE, this.WaitForLoadAfterActivity);

            // Each handler filters by parent or identity, so only events touching this directory
            // level change the view.
            VFSEvents.Instance.DirectoryRenamed += this.HandleDirectoryRenamed;
            VFSEvents.Instance.DirectoryUpdated += this.HandleDirectoryUpdated; 
            VFSEvents.Instance.FileRenamed += this.HandleFileRenamed; 
            VFSEvents.Instance.FileUpdated += this.HandleFileUpdated; 			

			controller = aController;
            directory = aDirectory;
            parentFVC = aParentFVC;

            // Built at full-screen size and resized to the controller's bounds in ViewDidLoad; it
            // shares this controller and the directory.
            foldersView = new FoldersView(UIScreen.MainScreen.Bounds, this, directory);
            tableView = foldersView.TableView;

            // Pushed once per controller and popped when the controller leaves the navigation, so
            // pushes and pops pair up per level.
            controller.OutlineVC.PushOutline(foldersView.Outline);

            activityLock = new object();

            doneButton = new UIBarButtonItem(UIBarButtonSystemItem.Done);
            doneButton.Clicked += this.HandleDone;

            editButton = new UIBarButtonItem(UIBarButtonSystemItem.Edit);
            editButton.Clicked += this.HandleEdit;
		}

        public FoldersViewController (DetailViewController aController, VFSDirectory aDirectory, 
            UIBarButtonItem[] aToolbarItems): this(aController, aDirectory, aToolbarItems, null)
        {
        }

        public UITableView TableView {
            get { return this.foldersView.TableView; }
        }

        public VFSDirectory Directory
        {
            set
            {
                directory = value;
                this.foldersView.Directory = directory;
            }
        }

        public bool DontRefresh
        {
            set
            {
                dontRefresh = value;
            }
        }

        private void HandleEdit(object aSender, EventArgs aEventArgs)
        {
            tableView.SetEditing(true, true);
            ReplaceToolBarItems(new UIBarButtonItem[] {doneButton});
        }

        /// <summary>
        /// After leaving edit mode and restoring the Edit button, the shown directory is handed to
        /// DropboxStorage's UpdateLibrary and awaited.
        /// </summary>
        private async void HandleDone(object aSender, EventArgs aEventArgs)
        {
            tableView.SetEditing(false, true);
            tableView.AllowsSelectionDuringEditing = false;
            ReplaceToolBarItems(new UIBarButtonItem[] {editButton});
            await DropboxStorage.Instance.UpdateLibrary(directory);
        }

        /// <summary>
        /// Only renames among the shown directory's siblings matter. With the shown directory at
        /// /A/B, renaming /A is ignored and renaming /X/C is ignored too. Renaming /A/C re-sorts
        /// the list, and renaming /A/B itself renames it in the view.
        /// </summary>
        private void HandleDirectoryRenamed(VFSDirectory aDirectory, string aOldName)
        {
            if (aDirectory == directory.Parent)  // Parent directory was renamed
            {
                return;
            }

            if (directory.Parent != aDirectory.Parent)
                return;

            if (directory == aDirectory)
                this.foldersView.RenameDirectory(aDirectory, aOldName);
            else
                this.foldersView.ResortDirectories();
        }

        /// <summary>
        /// Reacts only when the updated directory is the one shown or one of its folders; aNew is
        /// not used.
        /// </summary>
        private void HandleDirectoryUpdated(VFSDirectory aDirectory, bool aNew)
        {
            if (directory != aDirectory && directory != aDirectory.Parent)
                return;

            this.foldersView.ReloadDirectories();
        }

        /// <summary>
        /// Only files directly inside the shown directory are renamed in the view.
        /// </summary>
        private void HandleFileRenamed(VFSFile aFile, string aOldName)
        {
            if (directory != aFile.Parent)
                return;

            this.foldersView.RenameFile(aFile, aOldName);
        }

        /// <summary>
        /// Only files directly inside the shown directory trigger a file reload; aNew is not read.
        /// </summary>
        private void HandleFileUpdated(VFSFile aFile, bool aNew)
        {
            if (directory != aFile.Parent)
                return;

            this.foldersView.ReloadFiles();
        }

		/// <summary>
		/// Deletions arrive with their row index and go straight to the view, without the parent
		/// check the other events use.
		/// </summary>
		public void HandleFileDeleted(VFSFile aFile, int aIndex)
		{
			this.foldersView.HandleFileDeleted(aFile, aIndex);
		}

		public void HandleDirectoryDeleted(VFSDirectory aDirectory, int aIndex)
		{
			this.foldersView.HandleDirectoryDeleted(aDirectory, aIndex);
		}

        /// <summary>
        /// A true result from Synching counts as canceled, and then nothing happens. Otherwise,
        /// unless dontRefresh is set, the contents load with loading raised so ViewDidAppear can
        /// follow up. If dontRefresh was set, it is cleared so the next appearance refreshes.
        /// </summary>
        public override async void ViewWillAppear(bool animated)
        {
            bool canceled = await DropboxStorage.Instance.Synching();
            if (!canceled)
            {
                if (!dontRefresh)
                {
                    // A true result here ends the method before loading is set, so ViewDidAppear
                    // will do nothing.
                    if (this.foldersView.ReloadFromCacheWhenOffline())
                        return;

                    this.loading = true;
                    this.foldersView.Loading = true;
                    // Called after Loading is set, so the add button is refreshed while the view
                    // is in its loading state.
                    UpdateAddButton();
                    var updated = await this.foldersView.LoadContents();
                    this.foldersView.Loading = false;
                    this.loading = false;

                    if (updated)
                        await Task.Factory.StartNew(() => this.directory.UpdateCacheTimestamp());
                }
                else
                    dontRefresh = false;
            }
        }

        private void UpdateAddButton()
        {
            this.foldersView.UpdateAddButton();
        }
        
        /// <summary>
        /// Stops if LoadError returns true, and also if the directory is loaded in any state other
        /// than NotLoaded or LoadedFromCache. Otherwise it reloads the contents, passing the
        /// directory's Cached value.
        /// </summary>
        public async void CheckForIssues()
        {
            if (await this.foldersView.LoadError(this.directory))
                // Unable to load, error display
                return;


			if (this.directory.Loaded != DataLoadedState.NotLoaded && this.directory.Loaded != DataLoadedState.LoadedFromCache)
				// No new files
				return;

			// Update.
			bool failed = !(await this.directory.ReloadContents(this.directory.Cached));
			// ReloadContents returning false shows the Dropbox fetch-failed popup instead of
			// reloading the files.
			if (!failed)
				this.foldersView.ReloadFiles();

			if (failed)
				NoInternetPopup.ShowDropboxFetchingFailed();
        }

        /// <summary>
        /// Runs only if a load is still marked. It repeats LoadContents, and the timestamp update
        /// when contents changed, until LoadError returns true; the loop has no other exit.
        /// </summary>
        public override async void ViewDidAppear(bool animated)
        {
            if (!loading)
                return;

            bool loaded = await this.foldersView.LoadError(this.directory);
            while (!loaded)
            {
                this.foldersView.Loading = true;
                bool updated = await this.foldersView.LoadContents();
                this.foldersView.Loading = false;

                if (updated)
                    await Task.Factory.StartNew(() => this.directory.UpdateCacheTimestamp());

                loaded = await this.foldersView.LoadError(this.directory);
            }

            this.loading = false;
        }

        /// <summary>
        /// Only the root browser, which has no parent, turns off the navigation delegate; every
        /// level pops its own outline when it leaves the navigation.
        /// </summary>
        public override void ViewWillDisappear(bool animated)
        {
            if (parentFVC == null)
                controller.OutlineVC.UseNavigationDelegate = false;
            if (IsMovingFromParentViewController)
                controller.OutlineVC.PopOutline();
        }

		/// <summary>
		/// Rows at or past Directories.Count lie after the folder rows and act only when the view
		/// is in error. With 3 folders, row 3 leads to login when ErrorLogin is set and to a reload
		/// otherwise, while row 1 opens Directories[1].
		/// </summary>
		public async void HandleFileSelectedTable(int aIndex)
		{
            if (aIndex >= this.foldersView.Directories.Count)
            {
                if (this.foldersView.Error)
                {
                    if (this.foldersView.ErrorLogin)
                        await DropboxStorage.Instance.Login(null, null, null, null,
                            shown: () => this.foldersView.LoginClicked());
                    else
                    {
                        this.foldersView.Loading = true;
                        UpdateAddButton();
                        await this.foldersView.LoadContents();
                        this.foldersView.Loading = false;
                    }
                }
            }
            else
            {
                // The folder is passed on as a VFSFile and cast back to VFSDirectory in
                // HandleFileSelected.
                HandleFileSelectedInBrowser(this.foldersView.Directories[aIndex], aIndex);
            }
		}

		private void HandleFileSelectedInBrowser(VFSFile aFile, int aIndex)
		{
            // The selection runs inside PerformWithViewHide; aIndex is carried along, but
            // HandleFileSelected does not read it.
            controller.PerformWithViewHide(() => HandleFileSelected(aFile, aIndex));
		}

		/// <summary>
		/// A folder chosen in the list becomes the one shown, here and in the grid.
		/// </summary>
		private void HandleFileSelected(VFSFile aFile, int aIndex)
		{
			controller.ParentController.MasterViewController.SelectDirectory((VFSDirectory) aFile);
		}

        /// <summary>
        /// Sets up the view and sizes foldersView to the controller's bounds before adding it. Here
        /// a true result from Synching triggers a load, whereas ViewWillAppear skips its refresh on
        /// true.
        /// </summary>
        public override async void ViewDidLoad()
		{
			TabDelegateMirror = controller;

            Autorotate = false;

            View.AutoresizesSubviews = true;
            View.AutoresizingMask = ResizeFlags.JustFlexibleSize;
			View.BackgroundColor = UIColor.White;

            foldersView.Resize(View.Bounds);
            View.AddSubview(foldersView);

			tableView.AllowsSelectionDuringEditing = false;

            if (await DropboxStorage.Instance.Synching())
                await this.foldersView.LoadContents();
		}

        /// <summary>
        /// Waits for the running load only when the view exists, a load is marked and there is no
        /// Superview.
        /// </summary>
        private async Task WaitForLoadAfterActivity(bool animated)
        {
            if (IsViewLoaded && this.loading && Superview == null)
            {
                await this.foldersView.WaitForLoadToEnd();
            }
        }

        /// <summary>
        /// If the view is not loaded yet, only the loading flag is set, for ViewDidAppear to act
        /// on. If it is loaded and has a Superview, the load runs now; if it is loaded without a
        /// Superview, nothing happens.
        /// </summary>
        private async Task ReloadAfterActivity(bool animated)
        {
            if (!IsViewLoaded)
                this.loading = true;             // Just mark to load in ViewDidAppear.
            else if (Superview != null)
                await this.foldersView.LoadContents();
        }
	}
}
