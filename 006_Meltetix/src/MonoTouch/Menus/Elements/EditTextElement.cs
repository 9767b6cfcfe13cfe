namespace Meltetix.MonoTouch.Menus.Elements {
	using Meltetix.Menus;

	/// <summary>
	/// Element editing a text in the menu. When autoResponderRespondOnKeyboardHide is set, the menu
	/// completes the edit as the keyboard goes away.
	/// </summary>
	public class EditTextElement : Element {
		public bool autoResponderRespondOnKeyboardHide;

		public EditTextElement(string aId)
			: base(aId) {}
	}
}
