namespace Meltetix.TouchDraw.Browser.Views
{
	/// <summary>
	/// What the detail pane shows of an item received by mail.
	/// </summary>
	public static class ReceiveMailViewController
	{
		/// <summary>
		/// True while the detail shown is an image received by mail.
		/// </summary>
		public static bool IsImageDetail { get; set; }
	}
}
