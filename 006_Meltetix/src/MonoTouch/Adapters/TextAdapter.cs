namespace Meltetix.MonoTouch.Adapters {
	using System;
	using global::MonoTouch.UIKit;

	/// <summary>
	/// Passes a text view's text on as it changes (not final) and when editing ends (final).
	/// </summary>
	public class TextAdapter {
		private readonly Action<string, bool> valueUpdated;
		private readonly UITextView view;

		public TextAdapter(Action<string, bool> aValueUpdated, Func<UITextView> aViewProvider) {
			valueUpdated = aValueUpdated;
			view = aViewProvider();
			view.Changed += (aSender, aArgs) => valueUpdated(view.Text, false);
			view.Ended += (aSender, aArgs) => valueUpdated(view.Text, true);
		}
	}
}
