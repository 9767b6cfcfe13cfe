namespace Meltetix.Menus {
	/// <summary>
	/// How a boolean entry is shown.
	/// </summary>
	public enum BooleanEntryType {
		SWITCH,
		CHECKMARK
	}
}
