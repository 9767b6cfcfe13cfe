namespace Meltetix.Actions {
	/// <summary>
	/// A value action that can also set the default used for new figures.
	/// </summary>
	public interface ValueActionWithDefault<T> : ValueAction<T>, StatefulAction {
		void SetDefaultValue(object aContext, T aValue);

		/// <summary>
		/// When set, undo steps are registered once the final value arrives rather than on every
		/// change.
		/// </summary>
		bool RegisterUndosOnFinal { set; }
	}
}
