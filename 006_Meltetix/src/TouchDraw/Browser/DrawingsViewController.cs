/*
 * Runs the drawing browser as a split view, with a master pane of folders and a detail pane for
 * the chosen entry, plus the drawing editor presented modally over both. Handlers switch the
 * master between the local, recent, starred and cloud stores, and create, star, duplicate, delete,
 * import, share and export through the master's CurrentDirectory and SelectedFile. Opening reads
 * the file through DocumentService, registers it in DocumentCache and presents the editor. The
 * editorOpen flag blocks store switches and a second editor until HandleEditorReadyForClose undoes
 * that. ViewDidLoad must run first, since it builds mvc, csvc and the watcher.
 */
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Threading.Tasks;

using MonoTouch.UIKit;

using Meltetix.Actions;
using Meltetix.Common.Cloud;
using Meltetix.Common.Network;
using Meltetix.Document;
using IxdeRia.Document;
using Meltetix.MonoTouch.Views;
using Meltetix.TouchDraw.Browser.Popovers;
using Meltetix.TouchDraw.Browser.Views;
using Meltetix.TouchDraw.CloudStorage;
using GalviZo;
using IxdeRia.Core;
using Meltetix.TouchDraw.Editor;
using System;
using Meltetix.TouchDraw.Library;
using System.Threading;
using Meltetix.TouchDraw.Chooser.Actions;
using Meltetix.TouchDraw.Browser.Actions;
using Meltetix.TouchDraw.Export;
using Meltetix.TouchDraw.Misc;

namespace Meltetix.TouchDraw.Browser
{
	public partial class DrawingsViewController : UISplitViewController
	{
		/// <summary>
		/// Keys for the contextual actions; ViewDidLoad registers STAR and UNSTAR, together with
		/// the literal key "create".
		/// </summary>
		private const string IMPORT = "import";
		private const string SHARE = "share";
		private const string DUPLICATE = "duplicate";
		private const string FEEDBACK = "feedback";
		private const string SETTINGS = "settings";
		private const string STAR = "star";
		private const string UNSTAR = "unstar";

		/// <summary>
		/// Looked up with the indexer, so a key that was never registered throws
		/// KeyNotFoundException. ViewDidLoad registers "create", STAR and UNSTAR before
		/// buttonInstalled lets the buttons reach them.
		/// </summary>
		private readonly Dictionary<string, ContextualAction> actions = new Dictionary<string, ContextualAction> ();
		private readonly Dictionary<string, AsyncContextualAction> asyncActions = new Dictionary<string, AsyncContextualAction> ();
		/// <summary>
		/// Walked by DismissAllPopovers and DismissAllPopoversExcluding; a null value under a key
		/// is skipped.
		/// </summary>
		private readonly Dictionary<string, UIPopoverController> popoverControllers = new Dictionary<string, UIPopoverController> ();
		private readonly Dictionary<string, object> valueActions = new Dictionary<string, object> ();

		/// <summary>
		/// Set at the end of ViewDidLoad. While it is false, the new-drawing, feedback, settings,
		/// import, send, star, duplicate and delete handlers all return at once.
		/// </summary>
		private bool buttonInstalled = false;
		private CreateFolderDelegate createFolderDelegate;
		private MTNavigationController csnc;
		private CloudStorageViewController csvc;
		private DetailViewController detailViewController;
		private TDDrawingEditorController drawingEditorController;
		private UIButton duplicateButton;
		/// <summary>
		/// Set by OpenDocumentInEditor or OpenReceivedFileCallback and cleared by
		/// HandleEditorReadyForClose. IsEditorOpen reports it to the store-switching handlers, and
		/// OpenDocumentInEditor refuses a second editor while it is true.
		/// </summary>
		private bool editorOpen = false;
		private Popovers.FeedbackViewController feedbackController;
		private Popovers.GlobalSettingsViewController globalSettingsViewController;
		/// <summary>
		/// Carries the file from Open to OpenInNewThread, because the thread entry point takes no
		/// argument.
		/// </summary>
		private VFSFile fileToOpen;
		private bool firstShow = true;
		private VirtualDirectory importDirectory;
		private ImportFolderWatcher importFolderWatcher;
		private MasterViewController mvc;
		private UIButton newDrawingButton;
		/// <summary>
		/// Path taken from a launch URL's CloudUri parameter. It is cleared by
		/// HandleOpenLaunchDocument, or by OnActivate when no file exists at it.
		/// </summary>
		private string openOnLaunch;
		private Popovers.ShareMoveMenu shareMoveMenu;
		private bool wasFromInbox = false;
		private DrawingViewControllerDelegate dvcd;
		private bool inReceive;
		/// <summary>
		/// Set in OpenFileForEditing when the editor opens, and given to DocumentCache.Close when
		/// the editor closes.
		/// </summary>
		private DocumentHandle documentHandle;

		public DrawingsViewController ()
		{
		}

		/// <summary>
		/// The master pane lists the folders of the user's drawings, the detail pane shows the
		/// drawings of the chosen folder as a grid; the buttons act once both are in place, with
		/// the actions they run registered.
		/// </summary>
		public override void ViewDidLoad ()
		{
			base.ViewDidLoad ();

			// The delegate is set before the panes are installed, so split view notifications
			// reach DrawingViewControllerDelegate. The watcher first targets the master's current
			// directory; ShowDirectory moves it later.
			Delegate = dvcd = new DrawingViewControllerDelegate (this);
			detailViewController = new DetailViewController (this);
			mvc = new MasterViewController (this);
			csvc = new CloudStorageViewController (this);
			csnc = new MTNavigationController (csvc);
			importFolderWatcher = new ImportFolderWatcher (this) { TargetDirectory = mvc.CurrentDirectory };
			RegisterContextualAction ("create", new CreateDrawingAction ());
			RegisterContextualAction (STAR, new AddToFavoritesAction ());
			RegisterContextualAction (UNSTAR, new RemoveFromFavoritesAction ());
			// ShowDirectory looks for the detail pane at index 1.
			ViewControllers = new UIViewController [] { mvc, detailViewController };
			// Set last, so the guarded buttons do nothing until the panes and the registered
			// actions exist.
			buttonInstalled = true;
		}

		/// <summary>
		/// The drawing editor while a drawing is open, else null.
		/// </summary>
		public TDDrawingEditorController EditorController {
			get { return drawingEditorController; }
		}

		/// <summary>
		/// The open drawing's view, else null.
		/// </summary>
		public TDDrawingView TouchDrawView {
			get { return drawingEditorController == null ? null : drawingEditorController.DrawingEditor.TouchDrawView; }
		}

		/// <summary>
		/// The entry chosen in the browser: the selected one of the folder shown.
		/// </summary>
		public VFSFile TreeSelectedNode {
			get { return mvc.SelectedFile; }
		}

		/// <summary>
		/// The folder view a folder is being chosen in: the one shown in the share menu's popover.
		/// </summary>
		public StandardFolderViewController FileViewController { get; set; }

		/// <summary>
		/// Shows the folder in the detail pane's grid, which takes the place of an empty folder's
		/// placeholder; the import folder watcher brings files into it.
		/// </summary>
		public void ShowDirectory (VFSDirectory aDirectory, int aIndex, bool aReload)
		{
			// The watcher follows the folder shown, so later imports are saved into it.
			importFolderWatcher.TargetDirectory = aDirectory;
			// The DummyViewController is the placeholder HandleDeleteConfirmed shows once a
			// folder's last entry is deleted. It is swapped for a new DetailViewController before
			// the directory is handed on.
			if (ViewControllers.Length > 1 && ViewControllers [1] is DummyViewController)
				ShowDetailViewController (new DetailViewController (this), null);
			// Only a detail pane whose view is already loaded gets the directory; otherwise the
			// call changes nothing but the watcher's target.
			DetailViewController vDetail = ViewControllers.Length > 1 ? ViewControllers [1] as DetailViewController : null;
			if (vDetail != null && vDetail.IsViewLoaded)
				vDetail.ShowDirectory (aDirectory, aIndex, aReload);
		}

		/// <summary>
		/// The cloud connections changed: the form goes and the cloud store is shown, read again,
		/// with its connections.
		/// </summary>
		public void HandleCloudSyncRefresh (object aSender)
		{
			// aUpdateAll makes the master read the cloud root afresh before the pop without
			// animation.
			mvc.SelectDirectory (VFSAgent.Instance.CloudStorage.ReadRootDirectory (), aUpdateAll: true);
			mvc.PopViewController (false);
		}

		/// <summary>
		/// True (and nothing changes) while the browser cannot switch what it shows: while the
		/// editor is open.
		/// </summary>
		private bool IsEditorOpen ()
		{
			return editorOpen;
		}

		/// <summary>
		/// Reads the drawing from the file, off the main thread, and opens it in the editor, kept
		/// in the document cache while it is open; the file goes to the top of the recent drawings.
		/// </summary>
		private async void OpenFileForEditing (VFSFile aFile)
		{
			DrawingDocument vDocument;
			try {
				// Open is awaited on whatever thread called this, which is a new thread when the
				// call comes through Open. A failure shows an alert on the main thread and
				// returns. A result that is not a DrawingDocument becomes null and returns with
				// nothing shown.
				vDocument = await new DocumentService ().Open (aFile) as DrawingDocument;
			} catch (Exception vException) {
				InvokeOnMainThread (() => new UIAlertView ("Cannot Open Drawing", aFile.Name + ": " + vException.Message, null, "OK").Show ());
				return;
			}
			if (vDocument == null)
				return;
			// The recent list is updated first. The cache entry, the current file and the editor
			// are set on the main thread, because they touch UIKit and the master.
			VFSManager.Instance.Service.RecentDrawings.FileOpened (aFile);
			InvokeOnMainThread (() => {
				documentHandle = DocumentCache.Open (aFile, vDocument);
				mvc.CurrentFile = aFile;
				OpenDocumentInEditor (vDocument);
			});
		}

		/// <summary>
		/// Shows the editor a received file was opened in.
		/// </summary>
		private void FinishOpenFileForEditing (TDDrawingEditorController aController)
		{
			// The editor is wrapped with its navigation bar hidden, as in OpenDocumentInEditor.
			// Here the caller, OpenReceivedFileCallback, sets editorOpen.
			UINavigationController vNavigation = new UINavigationController (aController);
			vNavigation.SetNavigationBarHidden (true, false);
			PresentModalViewController (vNavigation, true);
		}

		/// <summary>
		/// The parameters a launch URL handed over: the local file they name is opened, after a
		/// file from the inbox has been brought into the folder shown.
		/// </summary>
		public void OpenFromLaunch (List<KeyValuePair<string, string>> aParameters)
		{
			// The last CloudUri parameter wins; with none, openOnLaunch keeps whatever it held
			// before.
			foreach (KeyValuePair<string, string> vParameter in aParameters)
				if (vParameter.Key == "CloudUri")
					openOnLaunch = vParameter.Value;
			// A file received from the inbox is only imported into the watcher's target folder,
			// and nothing is opened. It is taken from the local store when found there, else
			// wrapped as a local file.
			if (openOnLaunch != null && Meltetix.Common.Network.ServerManager.WasItemReceivedFromInbox (openOnLaunch)) {
				VFSFile vReceived = VFSManager.Instance.LocalFileStore.Find (openOnLaunch) ?? new GalviZo.Local.LocalFile (new FileInfo (openOnLaunch), null);
				importFolderWatcher.FileSelected (vReceived);
				return;
			}
			// Otherwise OnActivate selects the file's folder when the file exists, and the drawing
			// opens only if the selection then has the same name. For example, path /x/a.tdd opens
			// the selected entry named a.tdd.
			string vName = Path.GetFileName (openOnLaunch);
			OnActivate ();
			if (SelectedFile != null && SelectedFile.Name == vName)
				Open (SelectedFile);
		}

		public UINavigationController MasterNavigationController
		{
			get {
				// Null unless the first pane is a UINavigationController.
				return ViewControllers [0] as UINavigationController;
			}
		}

		public MasterViewController MasterViewController
		{
			get {
				return mvc;
			}
		}

		public string OpenOnLaunch {
			get {
				return openOnLaunch;
			}
		}

		public DetailViewController DetailViewController {
			get {
				return detailViewController;
			}
		}

		public int SelectedIndex {
			get {
				return mvc.CurrentIndex;
			}
		}

		public VFSFile SelectedFile {
			get {
				return mvc.SelectedFile;
			}
		}

		public void RegisterContextualAction (string aKey, ContextualAction aAction)
		{
			// Registering under a key that is already used replaces the earlier action.
			actions [aKey] = aAction;
		}

		public void RegisterAsyncContextualAction (string aKey, AsyncContextualAction aAction)
		{
			asyncActions [aKey] = aAction; ;
		}

		public void RegisterValueAction (string aKey, object aAction)
		{
			valueActions [aKey] = aAction;
		}

		public void Open (VFSFile aFile)
		{
			// OpenFileForEditing starts on the new thread and returns to the main thread for the
			// UI work.
			fileToOpen = aFile;

			System.Threading.Thread openThread = new System.Threading.Thread (OpenInNewThread);
			openThread.Start ();
		}

		private void OpenInNewThread ()
		{
			OpenFileForEditing (fileToOpen);
		}

		public void OnActivate ()
		{
			// A launch path that no longer names a file is dropped, so later activations do not
			// try it again.
			if (!string.IsNullOrEmpty (openOnLaunch)) {
				if (File.Exists (openOnLaunch)) {
					HandleOpenLaunchDocument (openOnLaunch);
				} else {
					openOnLaunch = null;
				}
			}
		}

		private void OpenDocumentInEditor (DrawingDocument aDocument)
		{
			// While an editor is shown, another document is only logged and never presented.
			if (editorOpen == true) {
				System.Diagnostics.Debug.WriteLine ("Editor already exists. Document not set.");
				return;
			}
			drawingEditorController = new TDDrawingEditorController (aDocument);
			// ReadyForClose is the way back to the browser; HandleEditorReadyForClose undoes each
			// step taken here.
			drawingEditorController.ReadyForClose += HandleEditorReadyForClose;

			// The editor is given the browser's orientation before it is presented.
			Editor.Editor.EditorInterfaceOrientation = InterfaceOrientation;
			UINavigationController nav = new UINavigationController (drawingEditorController);
			nav.SetNavigationBarHidden (true, false);
			PresentModalViewController (nav, true);

			editorOpen = true;
			TDApp.Singleton.EditorController = drawingEditorController;
		}

		/// <summary>
		/// Unsubscribe before disposing so the disposed controller cannot call back into this
		/// handler. The browser comes back with its folder read again and the drawing selected,
		/// so Recent shows it first.
		/// </summary>
		private void HandleEditorReadyForClose ()
		{
			drawingEditorController.ReadyForClose -= HandleEditorReadyForClose;

			// editorOpen is cleared before the cache handle is closed and the folder is
			// reselected, so the store switches work again.
			DismissModalViewControllerAnimated (true);
			editorOpen = false;
			drawingEditorController.Dispose ();
			drawingEditorController = null;
			TDApp.Singleton.EditorController = null;
			DocumentCache.Close (documentHandle);
			// IndexOf gives the closed file's position in its folder, so the selection returns to
			// it, and aUpdateAll makes the folder be read again.
			mvc.SelectDirectory (mvc.CurrentDirectory, mvc.CurrentDirectory.IndexOf (mvc.CurrentFile), aUpdateAll: true);
		}

		public async void HandleLocal (object sender, EventArgs e)
		{
			// Like every store switch, this is ignored while the editor is open.
			if (IsEditorOpen ()) {
				return;
			}
			Meltetix.Common.DebugLog.DebugWriteLine ("handle local");
			if (detailViewController != null) {
				// A presented detail view is dismissed, and the field is cleared at the end, so
				// the next selection builds a new detail pane.
				detailViewController.DismissViewController (true, null);
			}
			// The dock is shown afterwards only when the detail pane was a
			// DrawingDetailViewController.
			mvc.SelectDirectory (VFSManager.Instance.LocalFileStore.Root, aShowDockAfter: detailViewController is DrawingDetailViewController);
			mvc.PopViewController (false);
			// When something is presented over the master, it is dismissed, and SetDocked runs 100
			// ms after the dismissal starts.
			if (mvc.TopViewController != mvc) {
				mvc.DismissModalViewControllerAnimated (true);
				await Task.Delay (100);
			}
			mvc.SetDocked (true, false);
			detailViewController = null;
		}

		public async void HandleCloud (object sender, EventArgs e)
		{
			if (IsEditorOpen ()) {
				return;
			}

			// When the Dropbox web controller takes the request, this handler stops there.
			if (DropboxWebViewController.Instance.HandleFileOpen ()) {
				return;
			} else if (detailViewController != null) {
				detailViewController.DismissViewController (true, null);
			}
			try {
				// The storage kind is probed only while the state is Unknown. The result is
				// Dropbox when the probe finds it, and CloudConnected otherwise or when the probe
				// throws. Later presses reuse the stored state.
				if (csvc.State == CloudStorageState.Unknown) {
					var lCloudPresent = await DropboxWebViewController.IsDropboxPresentAsync ();
					if (lCloudPresent) {
						csvc.State = CloudStorageState.Dropbox;
					} else {
						csvc.State = CloudStorageState.CloudConnected;
					}
				}
			} catch {
				csvc.State = CloudStorageState.CloudConnected;
			}
			// The Dropbox web view is presented from the key window's root view controller. Any
			// other state shows the cloud root and the connections in the master pane.
			if (csvc.State == CloudStorageState.Dropbox) {
				var lDropboxVC = new Meltetix.TouchDraw.CloudStorage.DropboxWebViewController ();
				var vRootController = UIApplication.SharedApplication.KeyWindow.RootViewController;
				vRootController.PresentViewController (lDropboxVC, true, null);

			} else {
				// The connections are shown under the form; its Menu button goes back to them.
				mvc.SelectDirectory (VFSAgent.Instance.CloudStorage.ReadRootDirectory ());
				mvc.ShowSubViewController (csnc, "Cloud storage", new UIBarButtonItem [] {
					mvc.MenuButton
				}, true, false); 
			}
			// Both branches dock the master and clear the detail field.
			mvc.SetDocked (true);
			detailViewController = null;
		}

		public async void HandleRecent (object sender, EventArgs e)
		{
			if (IsEditorOpen ()) {
				return;
			}

			Meltetix.Common.DebugLog.DebugWriteLine ("handle recent");
			if (detailViewController != null) {
				detailViewController.DismissViewController (true, null);
			}
			// Recent drawings are shown undocked, unlike the local and starred stores.
			mvc.SelectDirectory (VFSManager.Instance.RecentFileStore.Root);
			mvc.PopViewController (false);
			if (mvc.TopViewController != mvc) {
				mvc.DismissModalViewControllerAnimated (true);
				await Task.Delay (100);
			}
			mvc.SetDocked (false);
			detailViewController = null;
		}

		public void HandleNewFolder (object sender, EventArgs e)
		{
			if (IsEditorOpen ()) {
				return;
			}

			UIAlertViewDelegate vDelegate;
			// One CreateFolderDelegate is made on first use and reused for every later alert.
			if (createFolderDelegate == null) {
				vDelegate = createFolderDelegate = new CreateFolderDelegate (this);
			} else {
				vDelegate = createFolderDelegate;
			}
			// The three line breaks lengthen the message, and the text field sits at y 83 inside
			// the alert. CreateFolderDelegate reads that field as the alert's first subview and
			// acts on button index 1, which is Create; Cancel is 0.
			var alertView = new UIAlertView (GuiEngine.Strings ["CreateFolder.alertTitle"], GuiEngine.Strings ["createEntry.AreYouSure"] + "\n\n\n", vDelegate, GuiEngine.Strings ["CreateFolder.cancelButton"], GuiEngine.Strings ["CreateFolder.createButton"]);
			var textBox = new UITextField (new RectangleF (14f, 83f, 255f, 25f));
			alertView.AddSubview (textBox);
			textBox.ClipsToBounds = true;
			textBox.Layer.CornerRadius = 10.0f;
			textBox.BackgroundColor = UIColor.White;
			textBox.Placeholder = GuiEngine.Strings ["CreateFolder.defaultName"];
			textBox.KeyboardAppearance = UIKeyboardAppearance.Alert;
			textBox.ReturnKeyType = UIReturnKeyType.Done;
			textBox.BecomeFirstResponder ();

			alertView.Show ();
			alertView.Dispose ();
		}

		public void CancelCreateDirectory ()
		{
			// Runs after a folder is made or its alert is cancelled: the master pops with
			// animation and the detail field is cleared.
			mvc.PopViewController (true);
			detailViewController = null;
		}

		#region Delegate Methods

		public void SplitViewWillHide (object sender, UISplitViewHideEventArgs e)
		{
			// The event-style handlers pass their argument on to the variants ending in 2, which
			// DrawingViewControllerDelegate also calls; the hide and present variants do nothing.
			SplitViewWillHide2 (e.BarButtonItem);
		}

		public void SplitViewWillHide2 (UIBarButtonItem vButton)
		{
		}

		public void SplitViewWillPresent (object sender, UISplitViewPresentEventArgs e)
		{
			SplitViewWillPresent2 (e.PopoverController);
		}

		public void SplitViewWillPresent2 (UIPopoverController aPopover)
		{
		}

		public void SplitViewWillShow (object sender, UISplitViewShowEventArgs e)
		{
			SplitViewWillShow2 ();
		}

		public void SplitViewWillShow2 ()
		{
			// Runs an empty half-second animation with empty completion.
			UIView.Animate (0.5f, 0.0f, UIViewAnimationOptions.CurveEaseInOut, delegate () {
			}, delegate () {
			});
		}

		public override void WillRotate (UIInterfaceOrientation toInterfaceOrientation, double duration)
		{
			base.WillRotate (toInterfaceOrientation, duration);
		}

		#endregion

		#region Action Handlers

		public void HandleNewDrawingButtonPressed (object aSender, EventArgs aEventArgs)
		{
			if (buttonInstalled == false) {
				return;
			}
			// A drawing is created in any folder that is not virtual, and in a virtual one only
			// when it is Editable. The create action gets the current directory and an empty
			// parameter list.
			if (!(mvc.CurrentDirectory is VirtualDirectory) || (mvc.CurrentDirectory is VirtualDirectory && (mvc.CurrentDirectory as VirtualDirectory).Editable)) {
				actions ["create"].PerformAction (mvc.CurrentDirectory, new ActionParameterList ());
			}
		}

		public void HandleFeedbackButtonPressed (object aSender, EventArgs aEventArgs)
		{
			if (buttonInstalled == false) {
				return;
			}
			// Feedback and settings open only outside virtual folders; each controller is made
			// once and reused on later presses.
			if (!(mvc.CurrentDirectory is VirtualDirectory)) {
				if (feedbackController == null) {
					feedbackController = new Popovers.FeedbackViewController ();
				}
				mvc.PresentModalViewController (new UINavigationController (feedbackController), true);
			}
        }

        public void HandleGlobalSettingsButtonPressed (object aSender, EventArgs aEventArgs)
        {
            if (buttonInstalled == false) {
                return;
            }
            if (! (mvc.CurrentDirectory is VirtualDirectory)) {
                if (globalSettingsViewController == null) {
                    globalSettingsViewController = new Popovers.GlobalSettingsViewController ();
                }
                var nav = new UINavigationController (globalSettingsViewController);
                nav.SetNavigationBarHidden (true, false);
                mvc.PresentModalViewController (nav, true);
            }
        }

        public async void HandleImportButtonPressed (object aSender, EventArgs aEventArgs)
        {
            if (buttonInstalled == false) {
                return;
            }
            // When the import button is hidden, this handler acts as the send button instead.
            if (Popovers.ImportShareButtonGroup.HideImport) {
                HandleSendButtonPressed (aSender, aEventArgs);
                return;
            }
            if (! (mvc.CurrentDirectory is VirtualDirectory)) {
                // A folder is chosen in a dialog, and the selected file is copied into it, with a
                // suffix on a name clash. The folder is then shown, positioned on the copy through
                // HandleOpenLaunchDocument, and the presented view is dismissed. A cancelled
                // dialog or a null copy changes nothing.
                VFSDirectory vDirectory = await VFSManager.Instance.GetFolderDialogAsync (false);
                if (vDirectory != null) {
                    var vFile = vDirectory.CreateChildFileFromFile (mvc.SelectedFile, ConflictOption.CreateNewWithSuffix);

                    if (vFile != null) {
                        mvc.SelectDirectory (vDirectory, mvc.SelectedFile);
                        HandleOpenLaunchDocument (vFile.Path);
                        mvc.DismissModalViewControllerAnimated (true);
                    }
                }
            }
        }

        public void HandleSendButtonPressed (object aSender, EventArgs aEventArgs)
        {
            if (buttonInstalled == false) {
                return;
            }
            // Share is offered only when it is not hidden and the folder is not virtual. Each
            // press makes a new menu, kept in shareMoveMenu.
            if ((!Popovers.ImportShareButtonGroup.HideShare)) {
                if (mvc.CurrentDirectory is VirtualDirectory)
                    return;
                shareMoveMenu = new Popovers.ShareMoveMenu (this);
                mvc.PresentPopoverControllerAsync (aSender, shareMoveMenu);
            }
        }

        /// <summary>
        /// The export options; a target exports the selected drawing.
        /// </summary>
        public void HandleExportButtonPressed (object aSender, EventArgs aEventArgs)
        {
            UIBarButtonItem vButton = (UIBarButtonItem)aSender;
            // The cast throws InvalidCastException for any sender that is not a UIBarButtonItem;
            // the button is passed on to the export action.
            ExportMenu.Show (vButton, () => new ExportAction (vButton).InvokeAsync (this));
        }

        /// <summary>
        /// The detail pane's + button starts a new drawing as the new-drawing button does.
        /// </summary>
        public void InsertDrawingButtonPush ()
        {
            HandleNewDrawingButtonPressed (this, EventArgs.Empty);
        }

        public void ShareOrMoveButtonPush ()
        {
            // Passes this controller as the sender, so the checks are those of
            // HandleSendButtonPressed.
            HandleSendButtonPressed (this, EventArgs.Empty);
        }

        public void GlobalSettingsButtonPush ()
        {
            HandleGlobalSettingsButtonPressed (this, EventArgs.Empty);
        }

        /// <summary>
        /// Feedback and help are written as a mail.
        /// </summary>
        public void ShowFeedbackViewController ()
        {
            HandleFeedbackButtonPressed (this, EventArgs.Empty);
        }

        public void ShowHelpViewController ()
        {
            // Help shows the same feedback controller as ShowFeedbackViewController does.
            HandleFeedbackButtonPressed (this, EventArgs.Empty);
        }

        /// <summary>
        /// Shows the starred drawings, docked as the local ones are.
        /// </summary>
        public void HandleStarred (object sender, EventArgs e)
        {
            if (IsEditorOpen ()) {
                return;
            }
            // aUpdateAll makes the starred root be read again.
            mvc.SelectDirectory (VFSManager.Instance.StarredFileStore.Root, aUpdateAll: true);
            mvc.PopViewController (false);
            mvc.SetDocked (true);
        }

        /// <summary>
        /// Stars the selected drawing, or unstars it when it is starred.
        /// </summary>
        public void HandleStarButtonPressed (object aSender, EventArgs aEventArgs)
        {
            if (buttonInstalled == false || mvc.SelectedFile == null) {
                return;
            }
            // Membership in the starred list picks the action, so a second press reverses the
            // first: a starred file gets UNSTAR, and any other file gets STAR.
            string vKey = VFSManager.Instance.Service.StarredDrawings.Files.Contains (mvc.SelectedFile) ? UNSTAR : STAR;
            actions [vKey].PerformAction (mvc.SelectedFile, new ActionParameterList ());
        }

        public void HandleDuplicateButtonPressed (object aSender, EventArgs aEventArgs)
        {
            HandleDuplicate (aSender, aEventArgs);
        }

        private async void HandleDuplicate (object aSender, EventArgs aEventArgs)
        {
            if (buttonInstalled == false) {
                return;
            }
            // Uses the same folder rule as a new drawing. The selected drawing is read, a new name
            // is asked for in the same parent, and the document is pointed at that file and saved.
            // When no file comes back from the prompt, nothing is saved.
            if (! (mvc.CurrentDirectory is VirtualDirectory) || (mvc.CurrentDirectory is VirtualDirectory && (mvc.CurrentDirectory as VirtualDirectory).Editable)) {
                DrawingDocument document = (await new DocumentService ().Open (mvc.SelectedFile)) as DrawingDocument;
                var vFile = await VFSManager.Instance.AskforNewFileName (mvc.SelectedFile, mvc.SelectedFile.Parent);
                if (vFile != null) {
                    document.SetFile (vFile);
                    await document.Save ();
                    mvc.SelectDirectory (vFile.Parent, aUpdateAll: true);
                }

            }
        }

        public void HandleDeleteButtonPressed (object aSender, EventArgs aEventArgs)
        {
            if (buttonInstalled == false) {
                return;
            }
            // Passes true and does not await. HandleDeleteConfirmed passes false and rebuilds the
            // detail pane afterwards.
            mvc.DeleteSelectionAsync (true);
        }

        public async void HandleDeleteConfirmed (object aSender, EventArgs aEventArgs)
        {

            if (buttonInstalled == false) {
                return;
            }
            // The index is read before deleting, and it steps back one when the deleted entry was
            // the last. Example: deleting index 4 of 5 entries leaves 4 children, so 4 >= 4 and
            // index 3 is selected.
            var lIndex = mvc.CurrentIndex;
            if (await mvc.DeleteSelectionAsync (false)) {
                if (lIndex >= mvc.CurrentDirectory.Children.Count) {
                    lIndex--;
                }
                // An empty directory shows a placeholder detail view instead of selecting an
                // entry, and then its empty grid as when it is opened.
                if (mvc.CurrentDirectory.Children.Count > 0) {
                    mvc.SelectedDirectory (mvc.CurrentDirectory, lIndex);
                    var lFile = mvc.CurrentDirectory.Children [lIndex];
                    // The inbox check on the newly selected entry decides whether its detail pane
                    // allows file actions.
                    DetailViewController.GetOpenedFromInbox (lFile);
                    wasFromInbox = ServerManager.WasItemReceivedFromInbox (lFile.Path);
                    ReceiveMailViewController.IsImageDetail = false;
                    // A directory gets a DirectoryDetailViewController after the local store is
                    // told of the change. A file becomes the current file and gets a
                    // DrawingDetailViewController.
                    switch (mvc.CurrentDirectory.Children [lIndex].Type) {
                        case VFSDirectory.TYPE: {
                                VFSManager.Instance.LocalFileStore.NotifyDirectoryChange (lFile as VFSDirectory);
                                detailViewController = new DirectoryDetailViewController (this, lFile, VFSManager.Instance.LocalFileStore, VFSManager.Instance.LocalFileStore);
                                break;
                            }
                        case VFSFile.TYPE: {
                                mvc.CurrentFile = lFile;
                                Meltetix.Common.DebugLog.DebugWriteLine ("To open this file now: " + mvc.CurrentFile.Path);
                                detailViewController = new DrawingDetailViewController (this);
                                break;
                            }
                    }
                    // The new pane carries the split view's display mode button, as the
                    // placeholder does.
                    detailViewController.NavigationItem.LeftBarButtonItem = DisplayModeButtonItem;
                    // Entries received from the inbox get Allowfileactions false, and all others
                    // get true.
                    if (wasFromInbox) {
                        if (detailViewController as DrawingDetailViewController != null) {
                            ((DrawingDetailViewController)detailViewController).Allowfileactions = false;
                        } else if (detailViewController as DirectoryDetailViewController != null) {
                            ((DirectoryDetailViewController)detailViewController).Allowfileactions = false;
                        }
                    } else {
                        if (detailViewController as DrawingDetailViewController != null) {
                            ((DrawingDetailViewController)detailViewController).Allowfileactions = true;
                        } else if (detailViewController as DirectoryDetailViewController != null) {
                            ((DirectoryDetailViewController)detailViewController).Allowfileactions = true;
                        }
                    }
                    // The toolbar is shown before the pane replaces the detail side.
                    detailViewController.HideToolbar = false;
                    ShowDetailViewController (detailViewController, null);
                } else {
                    var vDummyViewController = new DummyViewController ();
                    vDummyViewController.NavigationItem.LeftBarButtonItem = DisplayModeButtonItem;
                    ShowDetailViewController (vDummyViewController, null);
                    detailViewController = null;
                    mvc.SelectDirectory (mvc.CurrentDirectory);
                }
            }

        }

#endregion

        public override void DidReceiveMemoryWarning ()
        {
            // Releases the view if it doesn't have a superview.
            base.DidReceiveMemoryWarning ();
        }

        /// <summary>
        /// Selects the folder of a file the local store finds by its path, positioned on the file.
        /// Otherwise:
        /// Selects the first standard library directory that exists, positioned on the entry whose
        /// name matches the file name.
        /// </summary>
        public void HandleOpenLaunchDocument (string aPath)
        {
            // Cleared first, so OnActivate does not handle the same path again.
            openOnLaunch = null;

            // A path the local store knows selects its parent folder, positioned on the file.
            VFSFile vFile = VFSManager.Instance.LocalFileStore.Find (aPath);
            if (vFile != null) {
                mvc.SelectDirectory (vFile.Parent, vFile);
                return;
            }

            // lIndex counts entries up to the first file with the same name. With no match it ends
            // at the child count; for example, 3 children and no match give 3, one past the last
            // entry.
            int lIndex = 0;
            string lFileName = Path.GetFileName (aPath);

            VFSDirectory vDirectory = null;
            foreach (string vLibraryPath in Common.FileUtil.LibraryStandardDirectories.Values) {
                vDirectory = VFSManager.Instance.LocalFileStore.Find (vLibraryPath) as VFSDirectory;
                if (vDirectory != null) {
                    foreach (VFSItem entry in vDirectory.Children) {
                        if (entry.IsFile && lFileName == entry.Name)
                            break;
                        lIndex++;
                    }
                    if (lIndex >= vDirectory.Children.Count) {
                        lIndex = vDirectory.Children.Count;
                    }
                    // Only the first library directory the store finds is searched and selected;
                    // if none is found, nothing is selected.
                    mvc.SelectDirectory (vDirectory, lIndex);
                    break;
                }
            }
        }

        private void OpenReceivedFileCallback ()
        {
            // drawingEditorController must already be set, because it is presented as it stands.
            editorOpen = true;
            FinishOpenFileForEditing (drawingEditorController);
        }

        public void HandleFileLoadRequest (VFSFile aFile, int aIndex)
        {
            // A directory gets a directory detail pane over the local store, and nothing is
            // opened. A file becomes current and is opened directly, not through Open's worker
            // thread.
            if (aFile is VFSDirectory) {
                ShowDetailViewController (new DirectoryDetailViewController (this, aFile, VFSManager.Instance.LocalFileStore, VFSManager.Instance.LocalFileStore), null);
                return;
            }

            mvc.CurrentFile = aFile;
            OpenFileForEditing (aFile);
        }

        public void DismissAllPopovers (bool aAnimated)
        {
            // Dismisses every registered popover, skipping null entries.
            foreach (string vKey in popoverControllers.Keys) {
                var vPopover = popoverControllers [vKey];
                if (vPopover != null) {
                    vPopover.Dismiss (aAnimated);
                }
            }
        }

        private void DismissAllPopoversExcluding (string aName, bool aAnimated)
        {
            // Same walk as DismissAllPopovers, but the popover registered under aName stays shown.
            foreach (string vKey in popoverControllers.Keys) {
                if (vKey != aName) {
                    var vPopover = popoverControllers [vKey];
                    if (vPopover != null) {
                        vPopover.Dismiss (aAnimated);
                    }
                }
            }
        }

        /// <summary>
        /// Empty override: base.DidRotate is never called.
        /// </summary>
        public override void DidRotate (UIInterfaceOrientation fromInterfaceOrientation)
        {
        }

	}
}
