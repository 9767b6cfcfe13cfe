namespace Meltetix.Actions {
	/// <summary>
	/// A value action that registers its own undo steps.
	/// </summary>
	public interface UndoAwareValueAction<T> : ValueActionWithDefault<T> {
	}
}
