using GalviZo;

namespace Meltetix.TouchDraw.Browser.Views
{
	/// <summary>
	/// The detail pane for a folder: its contents in the grid.
	/// </summary>
	public class DirectoryDetailViewController : DetailViewController
	{
		private readonly VFSDirectory shownDirectory;

		/// <summary>
		/// The folder is one of aSource's; what is made in it goes to aTarget's.
		/// </summary>
		public DirectoryDetailViewController (DrawingsViewController aController, VFSFile aDirectory, VFSStore aSource, VFSStore aTarget) : base (aController)
		{
			shownDirectory = (VFSDirectory)aDirectory;
		}

		public override void LoadView ()
		{
			base.LoadView ();
			ShowDirectory (shownDirectory, -1, false);
		}
	}
}
