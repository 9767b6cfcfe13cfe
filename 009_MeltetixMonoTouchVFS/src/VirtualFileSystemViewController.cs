using System.Collections.Generic;
using GalviZo;

namespace Meltetix.MonoTouch.VFS
{
	/// <summary>
	/// The files panel: the grid controller shown, whose folder's files it lists.
	/// </summary>
	public class VirtualFileSystemViewController
	{
		public static readonly VirtualFileSystemViewController Instance = new VirtualFileSystemViewController ();

		/// <summary>
		/// The grid controller shown, told of the panel's changes.
		/// </summary>
		public VFSBrowserViewController Delegate { get; set; }

		public IList<VFSFile> Files {
			get { return (Delegate == null || Delegate.Directory == null) ? new List<VFSFile> () : Delegate.Directory.Children; }
		}

		public VFSBrowserViewController FilesDirectoryView {
			get { return Delegate; }
		}
	}
}
