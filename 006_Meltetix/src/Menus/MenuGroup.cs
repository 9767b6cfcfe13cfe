namespace Meltetix.Menus {
	using System.Collections.Generic;

	/// <summary>
	/// A menu entry holding child entries; shown as a section or a submenu.
	/// </summary>
	public interface MenuGroup : MenuEntry {
		IEnumerable<MenuEntry> Entries { get; }

		/// <summary>
		/// The object the group was made for (for example a custom view entry), or null.
		/// </summary>
		object Owner { get; }

		void AddEntry(MenuEntry aEntry);
	}
}
