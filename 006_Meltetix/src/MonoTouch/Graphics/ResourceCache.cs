namespace Meltetix.MonoTouch.Graphics {
	using global::MonoTouch.UIKit;

	/// <summary>
	/// Fonts and colours the app's views share, made once.
	/// </summary>
	public static class ResourceCache {
		/// <summary>
		/// Font of the text fields and views that edit values.
		/// </summary>
		public static readonly UIFont EditFont = UIFont.SystemFontOfSize(17);

		/// <summary>
		/// Background of submenus.
		/// </summary>
		public static readonly UIColor MenuSurfaceColor = UIColor.FromRGB(239, 239, 244);
	}
}
