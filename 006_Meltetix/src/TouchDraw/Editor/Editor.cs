using MonoTouch.UIKit;

namespace Meltetix.TouchDraw.Editor
{
	/// <summary>
	/// What editors share.
	/// </summary>
	public static class Editor
	{
		/// <summary>
		/// The orientation the editor starts in: the browser's when it opens a drawing.
		/// </summary>
		public static UIInterfaceOrientation EditorInterfaceOrientation { get; set; } = UIInterfaceOrientation.Portrait;
	}
}
