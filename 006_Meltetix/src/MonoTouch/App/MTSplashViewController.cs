namespace Meltetix.MonoTouch.App {
	using System;
	using global::MonoTouch.UIKit;
	using Meltetix.MonoTouch.Util;

	/// <summary>
	/// The screen shown while the application starts: a message, and the start-up step it runs
	/// once it has appeared. The delegate creates the controllers whose type names
	/// SplashViewController and BackgroundThreadFailureViewController hold.
	/// </summary>
	public class MTSplashViewController : UIViewController {
		public enum SplashViewInitialization {
			MAIN,
			BACKGROUND
		}

		/// <summary>
		/// Assembly-qualified type names of the controllers shown at start-up and after a failed
		/// background start; an application may name a subclass of its own.
		/// </summary>
		public static string SplashViewController = typeof(MTSplashViewController).AssemblyQualifiedName;
		public static string BackgroundThreadFailureViewController = typeof(MTSplashViewController).AssemblyQualifiedName;

		private readonly UILabel messageLabel = new UILabel();
		private string message = "Loading ...";
		private Exception exception;
		private bool initializationStarted;

		public string Message {
			set {
				message = value;
				ShowMessage();
			}
		}

		/// <summary>
		/// The failure shown after the message.
		/// </summary>
		public Exception Exception {
			set {
				exception = value;
				ShowMessage();
			}
		}

		public bool BackgroundThreadFailure { get; set; }

		public SplashViewInitialization Initialization { get; set; }

		/// <summary>
		/// The main start-up step, run once on the main thread after the splash has appeared.
		/// </summary>
		public Action InitializationMethod { get; set; }

		public Func<Orientations> OrientationsCallback { get; set; }

		public string Name { get; set; }

		public override void LoadView() {
			View = new UIView(UIScreen.MainScreen.Bounds) { AutoresizingMask = UIViewAutoresizing.All };
			messageLabel.Frame = View.Bounds;
			messageLabel.AutoresizingMask = UIViewAutoresizing.All;
			View.AddSubview(messageLabel);
			ShowMessage();
		}

		public override void ViewDidAppear(bool animated) {
			if (Initialization == SplashViewInitialization.MAIN && InitializationMethod != null && !initializationStarted) {
				initializationStarted = true;
				InvokeOnMainThread(InitializationMethod);
			}
		}

		private void ShowMessage() {
			messageLabel.Text = (exception == null) ? message : message + ": " + exception.Message;
		}
	}
}
