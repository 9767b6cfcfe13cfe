namespace Meltetix.TouchDraw.Browser.Popovers
{
	/// <summary>
	/// The browser's import and share buttons; a build can hide either. When import is hidden, the
	/// import button shares.
	/// </summary>
	public static class ImportShareButtonGroup
	{
		public static bool HideImport { get; set; }

		public static bool HideShare { get; set; }
	}
}
