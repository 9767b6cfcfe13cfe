namespace Meltetix.MonoTouch.Views {
	using global::MonoTouch.UIKit;

	/// <summary>
	/// Autoresizing masks the app's views use.
	/// </summary>
	public static class ResizeFlags {
		/// <summary>
		/// The view grows and shrinks with its superview; its margins stay.
		/// </summary>
		public const UIViewAutoresizing JustFlexibleSize = UIViewAutoresizing.FlexibleWidth | UIViewAutoresizing.FlexibleHeight;
	}
}
