namespace Meltetix.Undo.Edit {
	/// <summary>
	/// Tags naming the undo managers behind the menus' undo entries.
	/// </summary>
	public static class MenuTags {
		/// <summary>The editor's undo.</summary>
		public const string EDITOR_UNDO = "EDITOR_UNDO";
	}
}
