namespace Meltetix.Actions {
	/// <summary>
	/// When an undo-aware value action registers the undo step of a continuous edit.
	/// </summary>
	public enum UndoBehavior {
		/// <summary>Once the final value arrives.</summary>
		OnFinal,
		/// <summary>On the first change after the action's state was reset.</summary>
		OnFirstChange
	}
}
