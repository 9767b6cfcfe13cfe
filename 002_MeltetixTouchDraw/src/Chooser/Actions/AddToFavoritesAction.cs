using System.Collections.Generic;
using System.IO;
using GalviZo;
using Meltetix.Actions;
using Meltetix.TouchDraw.Browser;

namespace Meltetix.TouchDraw.Chooser.Actions
{
	/// <summary>
	/// Chooser action that stars a file, holding the manager and the supported extensions.
	/// </summary>
	public class AddToFavoritesAction : ContextualAction, ContextSensitive
	{
		readonly StarredDrawingsManager manager;

		readonly List<string> supportedExtensions;

		/// <summary>
		/// Stars into the app's starred list; drawings (.tdd, .tdb) and SVG files can be starred.
		/// </summary>
		public AddToFavoritesAction()
		{
			manager = VFSManager.Instance.Service.StarredDrawings;
			supportedExtensions = new List<string> { ".tdd", ".tdb", ".svg" };
		}

		/// <summary>
		/// Only a file of a supported type can be starred; the context is the file.
		/// </summary>
		public bool GetEnabled(object aContext)
		{
			VFSFile vFile = aContext as VFSFile;
			return vFile != null && vFile.IsFile && supportedExtensions.Contains(Path.GetExtension(vFile.Name).ToLowerInvariant());
		}

		public void Invoke(object context)
		{
			manager.AddFile((VFSFile) context);
		}
	}
}
