namespace Meltetix.MonoTouch.Adapters {
	using System;
	using System.Globalization;
	using System.Numerics;
	using Meltetix.Menus;
	using Meltetix.MonoTouch.Views;
	using global::MonoTouch.UIKit;

	/// <summary>
	/// Joins a plus button, a minus button and a text field to one number: a button steps the
	/// number by the increment (as the increment type says), typing in the field changes it, and
	/// every change is reported, final once editing ends or a button is tapped.
	/// </summary>
	public class IncrementAdapter<T> where T : INumber<T> {
		private readonly UITextField valueField;
		private Func<T> increment;
		private Action<T, bool> valueUpdated;
		private IncrementType incrementType;
		private T value = T.Zero;

		public IncrementAdapter(OverlayButton aPlus, OverlayButton aMinus, UITextField aField) {
			valueField = aField;
			aPlus.TouchUpInside += (aSender, aArgs) => Step(true);
			aMinus.TouchUpInside += (aSender, aArgs) => Step(false);
			aField.AddTarget((aSender, aArgs) => Typed(false), UIControlEvent.EditingChanged);
			aField.AddTarget((aSender, aArgs) => Typed(true), UIControlEvent.EditingDidEnd);
		}

		public UITextField Field {
			get { return valueField; }
		}

		public void Initialize(Func<T> aIncrement, Action<T, bool> aValueUpdated, IncrementType aIncrementType) {
			increment = aIncrement;
			valueUpdated = aValueUpdated;
			incrementType = aIncrementType;
		}

		/// <summary>
		/// The number; setting it shows it in the valueField without reporting it.
		/// </summary>
		public T Value {
			get { return value; }
			set {
				this.value = value;
				valueField.Text = value.ToString(null, CultureInfo.InvariantCulture);
			}
		}

		private void Step(bool aUp) {
			T vIncrement = increment();
			Value = incrementType == IncrementType.MULTIPLY
				? (aUp ? value * vIncrement : value / vIncrement)
				: (aUp ? value + vIncrement : value - vIncrement);
			valueUpdated(value, true);
		}

		private void Typed(bool aFinal) {
			T vValue;
			if (!T.TryParse(valueField.Text, NumberStyles.Number, CultureInfo.InvariantCulture, out vValue)) return;
			value = vValue;
			valueUpdated(value, aFinal);
		}
	}
}
