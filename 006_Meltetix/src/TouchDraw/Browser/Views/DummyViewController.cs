using MonoTouch.UIKit;

namespace Meltetix.TouchDraw.Browser.Views
{
	/// <summary>
	/// The detail pane while there is nothing to show: an empty folder.
	/// </summary>
	public class DummyViewController : UIViewController
	{
	}
}
