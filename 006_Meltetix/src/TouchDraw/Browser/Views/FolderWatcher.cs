using GalviZo;

namespace Meltetix.TouchDraw.Browser.Views
{
	/// <summary>
	/// Follows what is chosen in a folder view: the folder shown and the entries tapped.
	/// </summary>
	public interface FolderWatcher
	{
		/// <summary>
		/// The folder view now shown.
		/// </summary>
		StandardFolderViewController ActiveController { set; }

		void FileSelected(VFSFile aFile);
	}
}
