namespace Meltetix.MonoTouch.Views {
	/// <summary>
	/// A text field holding a decimal number.
	/// </summary>
	public class MTFloatField : MTNumberField<float> {
	}
}
