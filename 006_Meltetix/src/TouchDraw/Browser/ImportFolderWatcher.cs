/*
 * Brings a chosen file into the folder last set as the target; the browser moves that target to
 * each folder it shows. The file is opened as a document, and an image document is first moved
 * into the editor library. The document is then saved in the target folder under a drawing name,
 * with a suffix added when that name is taken.
 */
using System;

using Meltetix.Document;
using Meltetix.TouchDraw.Browser.Views;
using GalviZo;

namespace Meltetix.TouchDraw.Browser
{
	public class ImportFolderWatcher : FolderWatcher
	{
		private readonly DrawingsViewController parent;
		private VFSDirectory targetDirectory;
		private StandardFolderViewController subscriber;

		public ImportFolderWatcher(DrawingsViewController aController) : base()
		{
			parent = aController;
		}

		public StandardFolderViewController ActiveController
		{
			set {
				this.subscriber = value;
			}
		}

		public VFSDirectory TargetDirectory {
			set {
				targetDirectory = value;
			}
		}

		public void FileSelected(VFSFile aFile)
		{
			HandleImport (aFile);
		}

		/// <summary>
		/// Imports are ignored until a target directory is set.
		/// </summary>
		private async void HandleImport(VFSFile aFile)
		{
			// The target is read once into a local, so a target set during the awaits below does
			// not redirect this import.
			VFSDirectory vDirectory = targetDirectory;
			if (vDirectory == null) {
				return;
			}
			EWDocument vDocument = await new DocumentService ().Open (aFile);
			if (vDocument is Meltetix.TouchDraw.Library.ImageDocument) {
				await new Meltetix.TouchDraw.Library.EditorLibraryManager ().ForceMoveToLibrary (vDocument);
			}
			// Saved as a drawing file (.tdd) unless it is one (.tdb, .tdd) already.
			string vName = (aFile.Extension == ".tdb" || aFile.Extension == ".tdd") ? aFile.Name : System.IO.Path.ChangeExtension (aFile.Name, ".tdd");
			// Example: photo.png is saved as photo.tdd, or under a suffixed name when photo.tdd
			// already exists in the folder.
			var vFile = vDirectory.CreateChildFileFromFileName (vName, Meltetix.Document.ConflictOption.CreateNewWithSuffix);
			vDocument.SetFile (vFile);
			await vDocument.Save ();
		}
	}
}
