namespace Meltetix.MonoTouch.Views {
	using global::MonoTouch.UIKit;

	/// <summary>
	/// A button of an overlay, such as its plus and minus buttons.
	/// </summary>
	public class OverlayButton : UIButton {
		public OverlayButton(string aTitle) {
			SetTitle(aTitle, UIControlState.Normal);
		}
	}
}
