namespace Meltetix {
	using System.Drawing;
	using global::MonoTouch.UIKit;

	/// <summary>
	/// Maps between the screen and the area of it the app's content may use.
	/// </summary>
	public class ScreenTranslator {
		private static readonly ScreenTranslator screenTranslatorSingleton = new ScreenTranslator();

		public static ScreenTranslator ScreenTranslatorSingleton {
			get { return screenTranslatorSingleton; }
		}

		/// <summary>
		/// The screen's area for content.
		/// </summary>
		public RectangleF ClientArea {
			get { return UIScreen.MainScreen.Bounds; }
		}
	}
}
