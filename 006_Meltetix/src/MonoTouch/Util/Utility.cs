namespace Meltetix.MonoTouch.Util {
	using global::MonoTouch.UIKit;

	/// <summary>
	/// What the screens ask of the device: its size, its kind, the status bar, and presenting one
	/// screen over another.
	/// </summary>
	public static class Utility {
		public static float ScreenWidth {
			get { return UIScreen.MainScreen.Bounds.Width; }
		}

		/// <summary>
		/// A tablet: a screen at least 768 points wide in its narrow direction.
		/// </summary>
		public static bool IsPad {
			get { return System.Math.Min(UIScreen.MainScreen.Bounds.Width, UIScreen.MainScreen.Bounds.Height) >= 768; }
		}

		public static bool IsPhone {
			get { return !IsPad; }
		}

		/// <summary>
		/// Stand-in: the status bar would be hidden here; the stand-in host has no status bar.
		/// </summary>
		public static void HideStatusBar() {
		}

		/// <summary>
		/// aPresented is shown over the screen aController shows.
		/// </summary>
		public static void ApplyOverCurrentContext(UIViewController aController, UIViewController aPresented, bool aAnimated) {
			aController.PresentViewController(aPresented, aAnimated, null);
		}
	}
}
