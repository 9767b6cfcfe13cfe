using System;

namespace Meltetix.Undo.Edit {
	/// <summary>
	/// What an undoable edit changed, as flags.
	/// </summary>
	[Flags]
	public enum DirtyEntry {
		/// <summary>An object of the document, such as a library figure, was edited.</summary>
		EDITED_OBJECT = 1
	}
}
