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

		/// <summary>
		/// The point moved onto aClientRect (null: the client area), far enough inside for
		/// something of aSize (null: none) placed at it to stay there.
		/// </summary>
		public PointF SnapOnClientRect(PointF aPoint, SizeF? aSize, RectangleF? aClientRect) {
			RectangleF vRect = aClientRect ?? ClientArea;
			SizeF vSize = aSize ?? SizeF.Empty;
			return new PointF(System.Math.Max(vRect.Left, System.Math.Min(aPoint.X, vRect.Right - vSize.Width)), System.Math.Max(vRect.Top, System.Math.Min(aPoint.Y, vRect.Bottom - vSize.Height)));
		}
	}
}
