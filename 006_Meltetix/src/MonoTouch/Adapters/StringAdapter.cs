namespace Meltetix.MonoTouch.Adapters {
	using System;
	using global::MonoTouch.UIKit;

	/// <summary>
	/// Passes a text field's text on as it is typed (not final) and when editing ends (final).
	/// </summary>
	public class StringAdapter {
		private readonly Action<string, bool> valueUpdated;
		private readonly UITextField field;

		public StringAdapter(Action<string, bool> aValueUpdated, Func<UITextField> aFieldProvider) {
			valueUpdated = aValueUpdated;
			field = aFieldProvider();
			field.AddTarget((aSender, aArgs) => valueUpdated(field.Text, false), UIControlEvent.EditingChanged);
			field.AddTarget((aSender, aArgs) => valueUpdated(field.Text, true), UIControlEvent.EditingDidEnd);
		}
	}
}
