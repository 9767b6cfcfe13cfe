namespace Meltetix.MonoTouch.Views {
	/// <summary>
	/// A text field holding a whole number.
	/// </summary>
	public class MTIntegerField : MTNumberField<int> {
	}
}
