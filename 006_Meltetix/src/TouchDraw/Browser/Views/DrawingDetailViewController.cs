namespace Meltetix.TouchDraw.Browser.Views
{
	/// <summary>
	/// The detail pane for a drawing: the grid of its folder with it in view.
	/// </summary>
	public class DrawingDetailViewController : DetailViewController
	{
		public DrawingDetailViewController (DrawingsViewController aController) : base (aController)
		{
		}
	}
}
