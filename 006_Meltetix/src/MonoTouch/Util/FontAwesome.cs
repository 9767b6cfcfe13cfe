namespace Meltetix.MonoTouch.Util {
	using global::MonoTouch.UIKit;

	/// <summary>
	/// The icon font in one size, in its plainest form: the system font of that size.
	/// </summary>
	public class FontAwesome {
		private readonly float size;

		private FontAwesome(float aSize) {
			size = aSize;
		}

		public static FontAwesome GetFont(float aSize) {
			return new FontAwesome(aSize);
		}

		public UIFont AwesomeSolidFont {
			get { return UIFont.SystemFontOfSize(size); }
		}
	}
}
