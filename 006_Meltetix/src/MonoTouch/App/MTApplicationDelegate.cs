namespace Meltetix.MonoTouch.App {
	using global::MonoTouch.Foundation;
	using global::MonoTouch.UIKit;
	using System;
	using System.Reflection;
	using Meltetix.InApp.Services;
	using Meltetix.MonoTouch.Graphics;
	using Meltetix.MonoTouch.Services;
	using Meltetix.MonoTouch.Threading;
	using Meltetix.MonoTouch.Util;
	using Meltetix.MonoTouch.Views;
	using Meltetix.MonoTouch.Watchdog;
	using Meltetix.Services;

	/// <summary>
	/// Base application delegate: shows a splash controller, runs background and main-thread
	/// initialization, and sends crash reports according to policy.
	/// </summary>
	public abstract class MTApplicationDelegate : UIApplicationDelegate {
		private MTSplashViewController controller;
		private bool initializing = false;
		private NSDictionary options;
		private Orientations orientations;
		private UIWindow window;
		private MTLocaleService localeService = null;
		private MTPreferencesService preferencesService = null;
		private MTTaskMonitorProvider taskMonitorService = null;
		private MTAlertService alertService = null;

		public MTSplashViewController SplashViewController {
			get { return controller; }
		}

		public NSDictionary StartupOptions {
			get { return options; }
		}

		/// <summary>
		/// Sets the supported orientations.  This should be set
		/// before the application window starts.
		/// </summary>
		public Orientations SupportedOrientations {
			set {
				orientations = value;
			}
		}

		public override UIWindow Window {
			get { return window; }
		}

		/// <summary>
		/// How crash reports found at start-up are sent: shown to the user before sending unless
		/// a subclass chooses otherwise.
		/// </summary>
		protected virtual CrashReportPolicyType CrashReportPolicy {
			get { return CrashReportPolicyType.USER_INITIATED; }
		}

        protected virtual UIViewController CurrentController {
            get {
                InAppNavigationController currentController = window.RootViewController as InAppNavigationController;
                return (currentController == null)
                    ? window.RootViewController
                    : currentController.CurrentController;
            }
        }

		protected MTApplicationDelegate() {
			// The thread that constructs the delegate is recorded as the main thread for later
			// MainThread calls.
			Thread.RegisterCurrentAsMain();
		}

		/// <summary>
		/// Called to initialize the application.  This will happen on both the 
		/// main thread, and the background thread (at different times).
		/// </summary>
		/// <remarks>
		/// <para>
		/// It is up to the implementing class to determine if all the 
		/// initialization should happen on both threads, or if there should be some
		/// delineation.
		/// </para>
		/// </remarks>
		protected virtual void Initialize() {}

		protected virtual void CheckForCrashes() {}

		/// <summary>
		/// Override to handle the background initialization.
		/// </summary>
		protected virtual void InitializeOnBackgroundThread() {}

		/// <summary>
		/// Override to handle the main thread initialization.
		/// </summary>
		protected abstract void InitializeOnMainThread();

		protected virtual void HandleShutdown(ShutdownType aType) {
			Debug.WriteLine("Shutting down ...");
		}

		/// <summary>
		/// Shows a message to the user over the window, from any thread.
		/// </summary>
		protected void Alert(string aTitle, string aMessage = null) {
			MainThread.Execute(() => new UIAlertView(aTitle, aMessage, null, "OK").Show());
		}

		/// <summary>
		/// Makes the window with its background view (what the main NIB held) and shows it; the
		/// start itself begins with the first activation.
		/// </summary>
		public override bool FinishedLaunching(UIApplication application, NSDictionary launchOptions) {
			window = new UIWindow(UIScreen.MainScreen.Bounds);
			window.AddSubview(new UIView(window.Bounds) { AutoresizingMask = UIViewAutoresizing.All });
			window.MakeKeyAndVisible();
			return true;
		}

		///<summary>
		///  Handles iPhone 3.0 resume functions.
		///</summary>
		public override void OnActivated(UIApplication application) {
			try {
				// Startup options are reset to an empty dictionary on every activation.
				options = new NSDictionary();

				Debug.WriteLine("MTApplicationDelegate.OnActivated() Started ... ");

				HandleActivated();

				Debug.WriteLine("MTApplicationDelegate.OnActivated() = Finished. ");
			} catch (Exception vException) {
				Debug.WriteLine("Could it not resume from " + vException);
				Debug.WriteLine(vException.StackTrace);
			}
		}

		public override void WillTerminate(UIApplication application) {
			Debug.WriteLine("Attempting Crash Recovery ...");
			// Termination is handled as crash recovery, so subclasses can save state in
			// HandleShutdown.
			HandleShutdown(ShutdownType.CrashRecovery);
			Debug.WriteLine("Done");
		}

		public override void DidEnterBackground(UIApplication application) {
			using (NSObject.CreateAutoreleasePool()) {
				Debug.WriteLine("Entered background mode!");

				#region Sleep for 24 hours or until we finish needing to detect crashes any more
				// 24.5 is cast to int, so the loop lasts at most 24 hours (86,400 one-second
				// sleeps), ending early once the crash handler is disabled.
				double vHours = 24.5;

				int vSeconds = (int) new TimeSpan((int) vHours, 0, 0).TotalSeconds;

				Thread.Start(delegate
				{
					for (int vLoop = 0; ((vLoop < vSeconds) && WatchdogApplication.Application.IsCrashHandlerEnabled); vLoop++) {
						Thread.Sleep(1000);
					}
				});
				#endregion
			}
		}

		protected virtual void HandleActivated() {
			Debug.WriteLine("Activated without Doing Anything ...");
            // Repeated activations after the first do not start initialization again.
            if (initializing) return;
            StartInitialization();
		}

		private void StartInitialization() {
			Debug.WriteLine("Splash View Controller ... ");

			// The background work starts before the initializing flag is checked below, so every
			// call to this method starts another background thread.
			Thread.Start(delegate
			{
				Thread.Sleep(10);

				Debug.WriteLine("Initializing in background ...");
				try {
					InitializeOnBackgroundThread();
				} catch (Exception vEx) {
					Debug.WriteLine("Unable to perform any initialization on the background thread!");
					#region Display a dialog to the user
					MainThread.Execute(() => {
						#region Try to display a designated view controller
						try {
							string vTypeName = MTSplashViewController.BackgroundThreadFailureViewController;
							// The failure controller is created by reflection from a type name; if
							// that fails, a plain splash controller is used.
							controller = (MTSplashViewController)Type.GetType(vTypeName).InvokeMember(null, BindingFlags.CreateInstance, null, null, new object[] { });
						} catch (Exception vEx2) {
							Debug.WriteLine("Unable to load designated background thread failure view controller");
							controller = new MTSplashViewController();
                        }
                        #endregion
						controller.Message = "Contacting Background Services ...";
						controller.Initialization = MTSplashViewController.SplashViewInitialization.BACKGROUND;
						controller.Exception = vEx;
						controller.BackgroundThreadFailure = true;
						controller.OrientationsCallback = () => orientations;
						controller.Name = "initialSplashAnimation";
						// This runs through MainThread because the root view controller is
						// changed from the background thread's error path.
						window.RootViewController = controller;
					});
					#endregion
				}
				Debug.WriteLine("Finished initializing in background ...");

				// Runs whether or not background initialization failed.
				HandleShutdown(ShutdownType.TabExist);
				Debug.WriteLine("Called tab exist");
			});
				
			Debug.WriteLine("Displaying Splash Controller");

            if (initializing) 
                return;

			initializing = true;

			#region Display a splash view controller with startup operation

			#region Try to load the designated splash view controller
			try {
				string vTypeName = MTSplashViewController.SplashViewController;
				// If the type cannot be found, GetType returns null and the call throws; the catch
				// leaves controller null, and it is filled in below.
				controller = (MTSplashViewController)Type.GetType(vTypeName).InvokeMember(null, BindingFlags.CreateInstance, null, null, new object[] { });
			} catch (Exception) {
				Debug.WriteLine("Unable to create the designated splahs view controller");
			}
			#endregion

			if (controller == null) {
				controller = new MTSplashViewController();
			}

			controller.OrientationsCallback = () => orientations;
			controller.Initialization = MTSplashViewController.SplashViewInitialization.MAIN;
			// The crash check runs inside the splash's initialization step, before main-thread
			// initialization is started.
			controller.InitializationMethod = delegate()
			{
				Debug.WriteLine("Started Initialization and Running Crash Watchdog");

				#region Run the crash watchdog check
				if (WatchdogApplication.Application.IsCrashHandlerEnabled) {
					try {
						Debug.WriteLine("");

						WatchdogApplication vWatchdogApplication = WatchdogApplication.Application;
						if (vWatchdogApplication.IsCrashed) {
							Debug.WriteLine("Watchdog application inspecting for crashes ...");
							using (NSObject.CreateAutoreleasePool()) {
								Debug.WriteLine("Watchdog application found crashes ...");
								// Verbose and user-initiated policies both show the crash sender
								// in the window; automatic also shows it, using a new view when
								// there is no window. Any other policy discards the crash report.
								if (CrashReportPolicy == CrashReportPolicyType.VERBOSE ||
								   CrashReportPolicy == CrashReportPolicyType.USER_INITIATED) {
									MainThread.Execute(() =>
												  new CrashSenderTaskView(vWatchdogApplication.Crash, (ServiceType.Network | ServiceType.Wifi)) {
													PostActivationCommand = vWatchdogApplication.CleanupCrash
												  }
											.PresentInView(window));
								} else {
									if (CrashReportPolicy == CrashReportPolicyType.AUTOMATIC) {
										MainThread.Execute(() => UIApplication.SharedApplication.InvokeOnMainThread(() => {
											UIView vUiView = Window;
											if (vUiView == null) vUiView = new UIView();
											new CrashSenderTaskView(vWatchdogApplication.Crash, (ServiceType.Network | ServiceType.Wifi)) { PostActivationCommand = vWatchdogApplication.CleanupCrash }.PresentInView(vUiView);
										}));
									} else {
										// otherwise we don't care.  simply cleanup
										vWatchdogApplication.CleanupCrash();
									}
								}
								CheckForCrashes();
							}
						} else {
							Debug.WriteLine("Watchdog application did not find any crashes ...");
						}
					} catch (Exception vEx) {
						Debug.WriteLine("Error occurred while attempting to post crash reports!");
						Debug.WriteLine("Received the following exception:\r\n" + vEx);
					}
					Debug.WriteLine("");
				}
				#endregion

				#region Initialize the main application
				Debug.WriteLine("Watchdog complete.  Starting on main thread initialization (only if we cleanlyh shutdown)...");
				try {
					// Main-thread initialization runs inside a modal clean-start view shown over
					// the current controller; if there is no current controller, this throws and
					// the error is shown on the splash.
					CurrentController.PresentModalViewController(new MTCleanStartTaskView(() => InitializeOnMainThread()), false);
				} catch (Exception vEx) {
					Debug.WriteLine("Unable to initialize the main thread because of a crash in the foreground thread initialization");
					Debug.WriteLine("Received the following exception:\r\n" + vEx);
					#region 
					MainThread.Execute(() => {
						controller.Exception = vEx;
						controller.Message = "An Error Occurred";
						controller.BackgroundThreadFailure = false;
					});
					#endregion
				}				
				#endregion
			};
			#endregion

			// The splash becomes the window's root; it runs the initialization once it has
			// appeared.
			window.RootViewController = controller;
		}
	}
}
