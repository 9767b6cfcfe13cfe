namespace Meltetix.MonoTouch.Adapters {
	using Meltetix.MonoTouch.Views;
	using global::MonoTouch.UIKit;

	/// <summary>
	/// Plus, minus and a field stepping a whole number.
	/// </summary>
	public class IntegerAdapter : IncrementAdapter<int> {
		public IntegerAdapter(OverlayButton aPlus, OverlayButton aMinus, UITextField aField)
			: base(aPlus, aMinus, aField) {}
	}
}
