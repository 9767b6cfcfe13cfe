namespace Meltetix.MonoTouch.Overlays {
	using global::MonoTouch.UIKit;

	/// <summary>
	/// Puts overlays onto the view they are shown over and takes them off again.
	/// </summary>
	public class OverlayManager {
		private readonly UIView host;

		public OverlayManager(UIView aHost) {
			host = aHost;
		}

		public void AddOverlay(Overlay aOverlay) {
			if (aOverlay.NativeView.Superview != host) host.AddSubview(aOverlay.NativeView);
			aOverlay.Update(null);
		}

		public void RemoveOverlay(Overlay aOverlay) {
			aOverlay.EnsureResigned();
			aOverlay.NativeView.RemoveFromSuperview();
		}
	}
}
