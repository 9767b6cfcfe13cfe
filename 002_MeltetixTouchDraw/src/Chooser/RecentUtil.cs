using System.Collections.Generic;
using System.Linq;
using GalviZo;
using Meltetix.TouchDraw.Browser;

namespace Meltetix.TouchDraw.Chooser
{
	/// <summary>
	/// A recently edited drawing: where it is kept, or the template it is made from.
	/// </summary>
	public class RecentFile
	{
		public int Id { get; set; }

		public string Title { get; set; }

		public string SubPath { get; set; }

		public string TemplateData { get; set; }
	}

	public static class RecentUtil
	{
		/// <summary>
		/// The drawings of the app's recent list, the latest first.
		/// </summary>
		public static IEnumerable<RecentFile> RecentlyEditedFiles {
			get {
				return VFSManager.Instance.Service.RecentDrawings.Files.Select ((vFile, vIndex) => new RecentFile { Id = vIndex, Title = vFile.Name, SubPath = vFile.Path });
			}
		}
	}
}
