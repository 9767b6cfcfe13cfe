namespace Meltetix.MonoTouch.Views {
	using IxdeRia.Graphics;

	/// <summary>
	/// A colour chosen in a picker part, as channels from 0 to 1.
	/// </summary>
	public delegate void ColorSelected(float r, float g, float b, float a);

	public delegate void EWColorSelected(EWColor aColor);

	public delegate void StringValueUpdated(string aValue);

	/// <summary>
	/// The colour under the loupe, as channels from 0 to 255.
	/// </summary>
	public delegate void SelectedColorWithLoupe(int r, int g, int b);

	public delegate void LoupeDone();

	public delegate void PickerWillAppear(MTColorPicker aPicker);

	/// <summary>
	/// What the colour picker's colour goes to: the stroke, the fill, or one stop of the fill's
	/// gradient.
	/// </summary>
	public enum MTColorPickerAdapterType {
		STROKE,
		FILL,
		GRADIENT
	}
}
