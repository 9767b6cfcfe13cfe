namespace Meltetix.Actions {
	/// <summary>
	/// An action that keeps what it captured during an edit (old values for undo) until the edit
	/// is over.
	/// </summary>
	public interface StatefulAction {
		/// <summary>
		/// True once the current edit has changed something.
		/// </summary>
		bool Dirty { get; }

		/// <summary>
		/// Drops what was captured, so the next edit starts afresh.
		/// </summary>
		void ResetState();
	}
}
