namespace Meltetix.MonoTouch.Adapters {
	using Meltetix.MonoTouch.Views;
	using global::MonoTouch.UIKit;

	/// <summary>
	/// Plus, minus and a field stepping a decimal number.
	/// </summary>
	public class FloatAdapter : IncrementAdapter<float> {
		public FloatAdapter(OverlayButton aPlus, OverlayButton aMinus, UITextField aField)
			: base(aPlus, aMinus, aField) {}
	}
}
