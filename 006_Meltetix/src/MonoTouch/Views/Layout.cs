namespace Meltetix.MonoTouch.Views {
	using System.Drawing;
	using global::MonoTouch.UIKit;

	/// <summary>
	/// Fits views into the part of the screen they may use.
	/// </summary>
	public class Layout {
		private static readonly Layout current = new Layout();

		public static Layout Current {
			get { return current; }
		}

		/// <summary>
		/// Shrinks the view to the part of its frame that lies in the area.
		/// </summary>
		public void LayoutView(UIView aView, RectangleF aArea) {
			RectangleF vFrame = RectangleF.Intersect(aView.Frame, aArea);
			if (!vFrame.IsEmpty) aView.Frame = vFrame;
		}
	}
}
