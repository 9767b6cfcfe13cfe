namespace Meltetix.TouchDraw.Browser
{
	/// <summary>
	/// The browser's toolbars.
	/// </summary>
	public static class BrowserToolbar
	{
		public const float DefaultHeight = 44;
	}
}
