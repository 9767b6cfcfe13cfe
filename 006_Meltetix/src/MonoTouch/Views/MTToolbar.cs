namespace Meltetix.MonoTouch.Views {
	using System.Drawing;
	using global::MonoTouch.UIKit;

	/// <summary>
	/// A toolbar that can draw an image as its background.
	/// </summary>
	public class MTToolbar : UIToolbar {
		private UIImage backgroundImage;

		public MTToolbar(RectangleF aFrame)
			: base(aFrame) {}

		public void SetBackgroundImage(UIImage aImage) {
			backgroundImage = aImage;
			SetNeedsDisplay();
		}

		public override void Draw(RectangleF rect) {
			if (backgroundImage != null) backgroundImage.Draw(Bounds);
		}
	}
}
