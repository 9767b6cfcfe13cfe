namespace Meltetix.MonoTouch.Resources {
	using System.Drawing;
	using global::MonoTouch.UIKit;

	/// <summary>
	/// The forms the window takes while the application starts: a cover over the screen (A), a
	/// note on the background view when the user's files were brought over from an earlier
	/// version (B), and the end of the start, which takes the cover away (C).
	/// </summary>
	public class PreferredForm {
		private static readonly PreferredForm instance = new PreferredForm();

		private UIView cover;

		public static PreferredForm Instance {
			get { return instance; }
		}

		public UIView ParadigmA(RectangleF aFrame) {
			cover = new UIView(aFrame) { BackgroundColor = UIColor.Black };
			return cover;
		}

		public void ParadigmB(UIView aView) {
			aView.AddSubview(new UILabel(new RectangleF(0, 0, aView.Bounds.Width, 44)) { Text = "Your drawings were brought over from the earlier version." });
		}

		public void ParadigmC(UIView aView) {
			if (cover != null)
				cover.RemoveFromSuperview();
			cover = null;
		}
	}
}
