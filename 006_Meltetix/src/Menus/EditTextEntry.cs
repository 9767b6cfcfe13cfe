namespace Meltetix.Menus {
	using System;
	using Meltetix.Actions;

	/// <summary>
	/// Menu entry edited as multi-line text. Each edit can also be kept (PushValue) or handed to a
	/// filter before the value action gets it.
	/// </summary>
	public class EditTextEntry : EditStringEntry {
		public EditTextEntry(string aId, string aName, ValueAction<string> aValueAction)
			: base(aId, aName, aValueAction) {}

		public bool PushValue { get; set; }

		/// <summary>
		/// The last edit, kept when PushValue is set.
		/// </summary>
		public string PushedValueString { get; set; }

		public bool Filter { get; set; }

		/// <summary>
		/// Receives each edit when Filter is set.
		/// </summary>
		public Action<string> FilteredValueString { get; set; }
	}
}
