namespace Meltetix.MonoTouch.Resources {
	using System.Drawing;
	using global::MonoTouch.UIKit;

	/// <summary>
	/// The forms the window takes while the application starts: a cover over the screen
	/// (<see cref="CreateCover"/>), a note on the background view when the user's files were
	/// brought over from an earlier version (<see cref="AddMigrationNote"/>), and the end of the
	/// start, which takes the cover away (<see cref="RemoveCover"/>).
	/// </summary>
	public class PreferredForm {
		private static readonly PreferredForm instance = new PreferredForm();

		private UIView cover;

		public static PreferredForm Instance {
			get { return instance; }
		}

		public UIView CreateCover(RectangleF aFrame) {
			cover = new UIView(aFrame) { BackgroundColor = UIColor.Black };
			return cover;
		}

		public void AddMigrationNote(UIView aView) {
			aView.AddSubview(new UILabel(new RectangleF(0, 0, aView.Bounds.Width, 44)) { Text = "Your drawings were brought over from the earlier version." });
		}

		public void RemoveCover(UIView aView) {
			if (cover != null)
				cover.RemoveFromSuperview();
			cover = null;
		}
	}
}
