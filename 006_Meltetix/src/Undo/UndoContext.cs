using System;
using Meltetix.Undo.Edit;

namespace Meltetix.Undo {
	/// <summary>
	/// A scope whose undo registrations become one step of the manager its tag names, so a single
	/// undo reverts them together. Contexts may nest; the outermost one closes the step.
	/// </summary>
	public class UndoContext : IDisposable {
		private readonly UndoManager manager;
		private DirtyEntry editedFlags;

		public UndoContext(string aTag) {
			manager = UndoManager.ForTag(aTag);
			manager.BeginGroup();
		}

		/// <summary>
		/// Marks what the scope edited; the manager keeps it once the scope closes.
		/// </summary>
		public void SetEditedFlags(DirtyEntry aFlags) {
			editedFlags |= aFlags;
		}

		public void Dispose() {
			manager.EndGroup(editedFlags);
		}
	}
}
