using System;
using System.IO;
using System.Threading.Tasks;
using IxdeRia.Core;
using IxdeRia.Persistence;
using Meltetix.MonoTouch.Views;
using Meltetix.TouchDraw.Editor;
using Meltetix.TouchDraw;
using Meltetix.MonoTouch.App;
using Meltetix.TouchDraw.Library;
using GalviZo;

namespace Meltetix.TouchDraw.Util
{
	/// <summary>
	/// Keeps autosave copies of a drawing, using an in-memory persistence manager next to the root
	/// one. A copy is kept in the autosave folder under its drawing's path; one still there at the
	/// next start was left by a run that ended without saving, and goes back over its drawing.
	/// </summary>
	public class AutosaveUtil
	{
		private readonly InMemoryPersistenceManager memoryPM;

		private readonly PersistenceManager<Figure> rootPM;

		/// <summary>
		/// A long, starting at zero, so a large undo count cannot overflow.
		/// </summary>
		private long undoCount = 0;

		/// <summary>
		/// The copies' writes and deletions run one after another, in the order asked.
		/// </summary>
		private Task writing = Task.CompletedTask;

		public AutosaveUtil(PersistenceManager<Figure> aRootPersistenceManager)
		{
			memoryPM = new InMemoryPersistenceManager();
			rootPM = aRootPersistenceManager;
		}

		private static string AutosaveDirectoryPath
		{
			get { return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.DoNotVerify), "Autosave"); }
		}

		private static string CopyPath(string aName)
		{
			return Path.Combine(AutosaveDirectoryPath, Uri.EscapeDataString(aName));
		}

		/// <summary>
		/// Write-only: it can be set from outside but not read back.
		/// </summary>
		public long UndoCount
		{
			set { this.undoCount = value; }
		}

		/// <summary>
		/// The intermediate format is typed as object, so any serialized form can be passed in.
		/// </summary>
		/// <summary>
		/// Writes the autosave copy of the drawing kept at aName in the root format. A figure is
		/// copied at once, so it may change while the copy is written on a worker thread; the copy
		/// replaces the earlier one only once it is complete.
		/// </summary>
		public Task CreateFinal(string aName, object aIntermediateFormat)
		{
			InMemoryRepresentation vRepresentation = aIntermediateFormat as InMemoryRepresentation ?? memoryPM.Write((Figure)aIntermediateFormat);
			writing = writing.ContinueWith(aDone => {
				string vPath = CopyPath(aName);
				Directory.CreateDirectory(AutosaveDirectoryPath);
				using (Stream vStream = File.Create(vPath + ".part"))
					rootPM.Write(vRepresentation, vStream);
				File.Move(vPath + ".part", vPath, true);
			}, TaskScheduler.Default);
			return writing;
		}

		/// <summary>
		/// The drawing was saved or its changes given up: its copy goes.
		/// </summary>
		public void DeleteAutosaveCopy(string aName)
		{
			writing = writing.ContinueWith(aDone => File.Delete(CopyPath(aName)), TaskScheduler.Default);
		}

		/// <summary>
		/// Static, so it can run at startup before any instance exists.
		/// </summary>
		public static void RestoreAnyAutosaves()
		{
			if (!Directory.Exists(AutosaveDirectoryPath))
				return;
			foreach (string vCopy in Directory.GetFiles(AutosaveDirectoryPath)) {
				if (vCopy.EndsWith(".part")) {
					File.Delete(vCopy);
					continue;
				}
				string vDrawing = Uri.UnescapeDataString(Path.GetFileName(vCopy));
				Directory.CreateDirectory(Path.GetDirectoryName(vDrawing));
				File.Move(vCopy, vDrawing, true);
			}
		}
	}
}
