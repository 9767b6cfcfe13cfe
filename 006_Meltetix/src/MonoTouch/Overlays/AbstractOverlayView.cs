namespace Meltetix.MonoTouch.Overlays {
	using System.Drawing;
	using global::MonoTouch.UIKit;

	/// <summary>
	/// Base view of the overlays.
	/// </summary>
	public abstract class AbstractOverlayView : UIView {
		protected AbstractOverlayView() {}

		protected AbstractOverlayView(RectangleF aFrame)
			: base(aFrame) {}

		public bool IsHidden {
			get { return Hidden; }
		}

		/// <summary>
		/// Adds the view unless it is already in this one.
		/// </summary>
		public void AddIfNotPresent(UIView aView) {
			if (aView.Superview != this) AddSubview(aView);
		}
	}
}
