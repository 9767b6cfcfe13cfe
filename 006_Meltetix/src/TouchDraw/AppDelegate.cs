using System;
using System.Threading.Tasks;
using MonoTouch.Foundation;
using Meltetix.MonoTouch.App;
using Meltetix.Services.Cloud;
using GalviZo;
using MonoTouch.UIKit;
using Meltetix.TouchDraw.Clipboard;
using Meltetix.MonoTouch.Resources;
using Meltetix.Actions;
using Meltetix.TouchDraw.Browser.Actions;
using Meltetix.Common.Utilities;
using Meltetix.TouchDraw.Browser;
using Meltetix.Services.FileSystem;
using Meltetix.TouchDraw.Actions.Shutdown;
using Meltetix.TouchDraw.Actions.Startup;

namespace Meltetix.TouchDraw
{
	// The UIApplicationDelegate for the application. This class is responsible for launching the 
	// User Interface of the application, as well as listening (and optionally responding) to application events from iOS.
	[Register("AppDelegate")]
	public class AppDelegate : MTDocumentApplicationDelegate
	{
		private TDApp app;
		private DrawingsViewController drawingsViewController;
		private LaunchDocumentController launchDocumentController;

		protected override UIViewController CurrentController
		{
			get
			{
				// Until the browser is made, the start presents from the splash. When the browser
				// sits inside a navigation stack, the navigation controller is the one to present
				// from; otherwise the view controller itself is returned.
				if (drawingsViewController == null)
					return base.CurrentController;

				if (drawingsViewController.NavigationController == null)
					return drawingsViewController;

				return drawingsViewController.NavigationController;
			}
		}

		public TDApp App
		{
			get
			{
				return app;
			}
		}

		/// <summary>
		/// The drawings browser, once the start has made it.
		/// </summary>
		public DrawingsViewController DrawingsViewController
		{
			get
			{
				return drawingsViewController;
			}
		}

		/// <summary>
		/// A launch URL's document is opened in the drawings browser.
		/// </summary>
		protected override MTDocumentViewController DocumentViewController
		{
			get
			{
				if (launchDocumentController == null && drawingsViewController != null)
					launchDocumentController = new LaunchDocumentController(drawingsViewController);
				return launchDocumentController;
			}
		}

		public AppDelegate()
		{
			app = TDApp.Singleton;
		}

		/// <summary>
		/// Each start-up step gets its own thread and none is joined, so the steps run in no set
		/// order, alongside the cloud setup below. None may depend on another having finished.
		/// </summary>
		protected override async void InitializeOnBackgroundThread()
		{
			InvokeActionInThread("CleanTempDirectory", Meltetix.TouchDraw.Actions.Startup.CleanTempDirectory.Action);
			InvokeActionInThread("CleanExportTemp", Meltetix.TouchDraw.Export.Actions.Startup.CleanExportTemp.Action);
			InvokeActionInThread("InitializeDrawingEnvironment", Meltetix.TouchDraw.Actions.Startup.InitializeDrawingEnvironment.Action);
			InvokeActionInThread("InstallInitialDocuments", InstallInitialDocuments.Action);
			InvokeActionInThread("InstallInitialLibraries", InstallInitialLibraries.Action);
			InvokeActionInThread("CleanPreviewCache", CleanPreviewCache.Action);
			InvokeActionInThread("RestoreAutosaves", () => new RestoreAutosaves().InvokeAsync(app.MainWindowController).Wait());
			InvokeActionInThread("RegisterDocumentHandlers", InvokeAction<RegisterDocumentHandlers>);
			InvokeActionInThread("InitializeCloudProviders", InvokeAction<InitializeCloudProviders>);

			// Cloud setup runs only when no service exists yet, so a service set up earlier is
			// kept.
			if (app.CloudService == null) {
				JsonCloudServiceDefinitionManager manager = new JsonCloudServiceDefinitionManager();
				await manager.Initialize();

				// Only the Dropbox protocol is checked. On success the method returns early, so
				// the failure alert below shows only when that service is unavailable.
				if (CloudService.ServiceAvailable(manager, CloudProtocol.Dropbox)) {
					app.CloudServiceDefinitionManager = manager;
					app.CloudService = new CloudService(manager);
					new TDMTClipboard();
					await app.CloudService.InitializeClipboard(manager);
					// The cloud URL action touches UI, so it is marshalled to the main thread
					// after the awaits.
					InvokeOnMainThread(delegate
					{
						InvokeAction<SetCloudUrlAction>();
					});
					return;
				}

				InvokeOnMainThread(delegate
				{
					Alert(Strings.CLOUD_CONNECTION_FAILED, Strings.CLOUD_CONNECTION_ERROR_NO_SERVICE);
				});
			}
		}

		protected override async void InitializeOnMainThread()
		{
			// Assumes the window already holds at least one subview; index 0 is treated as the
			// background view.
			UIView vView = Window.Subviews[0];
			Window.BackgroundColor = null;
			Window.AddSubview(PreferredForm.Instance.CreateCover(vView.Frame));

			bool vFileMigrated = await MigrateIfNeededAsync();
			if (vFileMigrated)
				PreferredForm.Instance.AddMigrationNote(vView);

			drawingsViewController = new DrawingsViewController();
			Meltetix.MonoTouch.AppContext.Instance.RootController = drawingsViewController;

			// We can't just add drawingsViewController.View because the background
			// is set to clear in the NIB, so it's actually done backwards from what
			// you think. So we add the background view instead and then the
			// drawingsViewController's view.
			Window.AddSubview(vView);
			PreferredForm.Instance.RemoveCover(vView);
			Window.AddSubview(drawingsViewController.View);
			Window.MakeKeyAndVisible();
		}

		protected override void HandleShutdown(ShutdownType aType)
		{
			// A save, the move to the background and termination (crash recovery) save the
			// defaults and the open drawing; the end of the background start-up is ignored.
			switch (aType) {
			case ShutdownType.SAVE:
			case ShutdownType.BACKGROUND:
			case ShutdownType.CrashRecovery:
				SaveDefaults.Action();
				SaveDrawingOnShutdown.Action(aType);
				break;
			}
		}

		protected override async void HandleActivated()
		{
			// The first activation starts the initialization.
			base.HandleActivated();

			// The exception is kept rather than rethrown so the reconnect fallback below still
			// runs.
			Exception vException = null;
			MTFileSystemLayer vFS = (MTFileSystemLayer)FileSystemLayer.Current;

			vFS.NotifyWhenStandardDirectoryLoaded(TDApp.Singleton.ClipboardTemp);

			// Until the start's cloud set-up has made a service there is no clipboard to
			// reconnect.
			if (app.CloudService == null)
				return;

			try {
				if (await app.NeedsReconnect())
					await app.CloudService.ReconnectClipboardFromSavedData();
			}
			catch (Exception ex) {
				vException = ex;
			}

			// The fallback runs when reconnecting threw or left no clipboard file; the alert says
			// which of the two happened.
			if (vException != null || app.CloudService.ClipboardFile == null) {
				if (vException != null)
					Alert(Strings.CLOSE_ENOUGH, Strings.CLOSE_ENOUGH_RECONNECT_ERR_1(vException));
				else if (app.CloudService.ClipboardFile == null)
					Alert(Strings.CLOSE_ENOUGH, Strings.CLOSE_ENOUGH_RECONNECT_ERR_2);

				// Builds a fresh definition manager and service instead of reusing the old ones. A
				// failure here is only alerted and never rethrown.
				try {
					app.CloudServiceDefinitionManager = new JsonCloudServiceDefinitionManager();
					await app.CloudServiceDefinitionManager.Initialize();
					app.CloudService = new CloudService(app.CloudServiceDefinitionManager);
					await app.CloudService.InitializeClipboard(app.CloudServiceDefinitionManager);
				}
				catch (Exception ex) {
					Alert(Strings.CLOUD_CONNECTION_FAILED, Strings.CLOUD_CONNECTION_ERROR_NO_RECONNECT(ex));
				}
			}

			// Runs whether or not reconnecting succeeded.
			vFS.FlushCache(vFS.ApplicationDataDirectory);
		}

		/// <summary>
		/// Records the version started; true on the first start of a version after an earlier
		/// one, whose files this version takes over.
		/// </summary>
		private Task<bool> MigrateIfNeededAsync()
		{
			string vVersion = typeof(AppDelegate).Assembly.GetName().Version.ToString();
			string vLastVersion = TDSettings.LastVersionLaunched;
			TDSettings.LastVersionLaunched = vVersion;
			return Task.FromResult(vLastVersion != null && vLastVersion != vVersion);
		}

		/// <summary>
		/// Starts a new thread per call and never joins it; the caller returns at once.
		/// </summary>
		private void InvokeActionInThread(string aName, Action aAction)
		{
			System.Threading.Thread vThread = new System.Threading.Thread(delegate()
			{
				InvokeAction(aName, aAction);
			});

			vThread.Start();
		}

		private static void InvokeAction(string aName, Action aAction)
		{
			// Each action is wrapped in a named ABTest started before it and checked with 0 after
			// it. A null action still gets the start and the check.
			ABTest vTest = new ABTest(aName);
			vTest.Start();

			if (aAction != null)
				aAction();

			vTest.Check(0);
		}

		/// <summary>
		/// Hands the parameters read from a launch URL to the drawings browser, which opens the
		/// document they name.
		/// </summary>
		private class LaunchDocumentController : MTDocumentViewController
		{
			private readonly DrawingsViewController browser;

			public LaunchDocumentController(DrawingsViewController aBrowser)
			{
				browser = aBrowser;
			}

			public override void OpenFromCloud()
			{
				browser.OpenFromLaunch(Parameters);
			}
		}

		private void InvokeAction<T>() where T: ContextualAction, new()
		{
			// Requires a parameterless constructor. The action runs against the main window
			// controller with an empty parameter list.
			ContextualAction vAction = new T();
			vAction.PerformAction(app.MainWindowController, new ActionParameterList());
		}
	}
}
