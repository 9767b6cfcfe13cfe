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
	/// one.
	/// </summary>
	public class AutosaveUtil
	{
		private readonly InMemoryPersistenceManager memoryPM;

		private readonly PersistenceManager<Figure> rootPM;

		/// <summary>
		/// A long, starting at zero, so a large undo count cannot overflow.
		/// </summary>
		private long undoCount = 0;

		public AutosaveUtil(PersistenceManager<Figure> aRootPersistenceManager)
		{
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
		public void CreateFinal(string aName, object aIntermediateFormat)
		{
		}

		public void DeleteAutosaveCopy(string aName)
		{
		}

		/// <summary>
		/// Static, so it can run at startup before any instance exists.
		/// </summary>
		public static void RestoreAnyAutosaves()
		{
		}
	}
}
