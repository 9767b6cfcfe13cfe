namespace Meltetix.MonoTouch.Adapters.WidgetAdapters {
	using System;
	using global::MonoTouch.UIKit;

	/// <summary>
	/// Joins a slider to a number: dragging reports each value, letting go the final one.
	/// </summary>
	public class FloatSliderAdapter {
		private readonly UISlider slider;

		public FloatSliderAdapter(UISlider aSlider, Action<float, bool> aValueUpdated) {
			slider = aSlider;
			aSlider.ValueChanged += (aSender, aArgs) => aValueUpdated(aSlider.Value, false);
			aSlider.TouchUpInside += (aSender, aArgs) => aValueUpdated(aSlider.Value, true);
		}

		/// <summary>
		/// Setting the value moves the slider without reporting it.
		/// </summary>
		public float Value {
			get { return slider.Value; }
			set { slider.Value = value; }
		}
	}
}
