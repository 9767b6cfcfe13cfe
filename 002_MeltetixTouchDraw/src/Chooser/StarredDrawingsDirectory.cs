using GalviZo;

namespace Meltetix.TouchDraw.Chooser
{
	/// <summary>
	/// Virtual directory listing starred drawings; counts come from the manager and it has no
	/// subdirectories.
	/// </summary>
	public class StarredDrawingsDirectory : VFSDirectory
	{
		readonly StarredDrawingsManager manager;

		public StarredDrawingsDirectory(StarredDrawingsManager manager)
		{
			this.manager = manager;
		}

		/// <summary>
		/// Has no real path; it is always loaded, local and writable.
		/// </summary>
		public override string Path => "";

		public override int DirectoryCount => 0;

		public override int FileCount => manager.Count;

		public override bool IsLoaded => true;

		public override bool ReadOnly => false;

		public override bool IsRemote => false;

		public override int TotalCount => manager.Count;

		public override string Name => "Starred Drawings";
	}
}
