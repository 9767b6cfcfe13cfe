namespace Meltetix.Menus {
	using System;
	using Meltetix.Actions;

	/// <summary>
	/// Menu entry edited as a single line of text; each edit goes to the value action, or runs the
	/// entry's action when there is none.
	/// </summary>
	public class EditStringEntry : StandardMenuEntry {
		private readonly ValueAction<string> valueAction;

		public EditStringEntry(string aId, string aName, ValueAction<string> aValueAction)
			: base(aId, aName, null) {
			valueAction = aValueAction;
		}

		public ValueAction<string> ValueAction {
			get { return valueAction; }
		}

		/// <summary>
		/// Placeholder text shown while the field is empty.
		/// </summary>
		public string Hint { get; set; }

		public bool Password { get; set; }

		/// <summary>
		/// An enum whose member names choose the keyboard and autocorrection, or null.
		/// </summary>
		public Type EnumType { get; set; }

		/// <summary>
		/// The text to show: the value last set through the action.
		/// </summary>
		public string GetStringValue(ContextProvider aContextProvider) {
			return valueAction == null ? null : valueAction.Value;
		}
	}
}
