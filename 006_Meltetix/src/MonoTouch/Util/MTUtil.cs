namespace Meltetix.MonoTouch.Util {
	using global::MonoTouch.UIKit;

	/// <summary>
	/// Images of views.
	/// </summary>
	public static class MTUtil {
		/// <summary>
		/// The view drawn off screen, at its size.
		/// </summary>
		public static UIImage ImageFromView(UIView aView) {
			UIGraphics.BeginImageContext(aView.Bounds.Size);
			try {
				aView.Draw(aView.Bounds);
				return UIGraphics.GetImageFromCurrentImageContext();
			} finally {
				UIGraphics.EndImageContext();
			}
		}
	}
}
