namespace Meltetix.MonoTouch.Overlays {
	using global::MonoTouch.UIKit;

	/// <summary>
	/// A small panel shown over the drawing to adjust a value.
	/// </summary>
	public interface Overlay {
		UIView NativeView { get; }

		/// <summary>
		/// Shows the current value again.
		/// </summary>
		void Update(object context);

		/// <summary>
		/// Lets a field being edited give up the keyboard before the overlay goes away.
		/// </summary>
		void EnsureResigned();
	}
}
