namespace Meltetix.MonoTouch.Adapters.WidgetAdapters {
	using System;
	using global::MonoTouch.UIKit;

	/// <summary>
	/// A row of buttons of which one is chosen: a tap chooses that button and reports its index as
	/// a final value.
	/// </summary>
	public class ButtonGroupAdapter {
		private readonly UIButton[] buttons;
		private readonly Action<int, bool> valueUpdated;

		public ButtonGroupAdapter(UIButton[] aButtons, Action<int, bool> aValueUpdated) {
			buttons = aButtons;
			valueUpdated = aValueUpdated;
			for (int i = 0; i < aButtons.Length; i++) {
				int vIndex = i;
				aButtons[i].TouchUpInside += (aSender, aArgs) => {
					Value = vIndex;
					valueUpdated(vIndex, true);
				};
			}
		}

		public UIButton[] Buttons {
			get { return buttons; }
		}

		/// <summary>
		/// The chosen button's index; setting it shows it chosen without reporting it.
		/// </summary>
		public int Value {
			get { return Array.FindIndex(buttons, _ => _.Selected); }
			set {
				for (int i = 0; i < buttons.Length; i++) buttons[i].Selected = i == value;
			}
		}
	}
}
