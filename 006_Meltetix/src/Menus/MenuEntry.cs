namespace Meltetix.Menus {
	using System;

	/// <summary>
	/// One item of a menu: an id, a display name and the callback run when it is chosen, plus
	/// free-form hints for the views that show it.
	/// </summary>
	public interface MenuEntry {
		string Id { get; }
		string Name { get; }
		bool Enabled { get; }
		Func<bool> Action { get; }
		MenuGroup Parent { get; set; }

		/// <summary>
		/// The hint's value as text, or null when the hint is not set.
		/// </summary>
		string GetHint(string aKey);
	}
}
