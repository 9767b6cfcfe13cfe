namespace Meltetix.Undo {
	/// <summary>
	/// Something that keeps its changes on an undo manager, such as a drawing view.
	/// </summary>
	public interface UndoAware {
		UndoManager UndoManager { get; }
	}
}
