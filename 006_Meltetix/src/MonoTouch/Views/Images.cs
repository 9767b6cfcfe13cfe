namespace Meltetix.MonoTouch.Views {
	using System.IO;
	using global::MonoTouch.Foundation;

	/// <summary>
	/// Where the app's icon images are.
	/// </summary>
	public static class Images {
		/// <summary>
		/// The folder of the icons that menu entries name.
		/// </summary>
		public static readonly string DefaultIconImage = Path.Combine(NSBundle.MainBundle.ResourceUrl.Path, "Icons");

		/// <summary>
		/// The folder of the icon shown for an icon that cannot be loaded.
		/// </summary>
		public static readonly string MissingIconImage = DefaultIconImage;
	}
}
