namespace Meltetix.MonoTouch.Views {
	using System.Globalization;
	using System.Numerics;
	using global::MonoTouch.UIKit;

	/// <summary>
	/// A text field holding a number; text that is not a number reads as zero.
	/// </summary>
	public class MTNumberField<T> : UITextField where T : INumber<T> {
		public MTNumberField() {
			KeyboardType = UIKeyboardType.Default;
			Text = T.Zero.ToString(null, CultureInfo.InvariantCulture);
		}

		public T Value {
			get {
				T vValue;
				return T.TryParse(Text, NumberStyles.Number, CultureInfo.InvariantCulture, out vValue) ? vValue : T.Zero;
			}
			set { Text = value.ToString(null, CultureInfo.InvariantCulture); }
		}
	}
}
