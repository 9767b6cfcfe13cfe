/*
 * Builds the picker's subviews at fixed frames in the constructor. A colour picked on the wheel,
 * typed in the hex field or tapped among the favourites all pass through Select. Select sets
 * Color, which updates the wheel's H, S and V, the swatch and the hex text, and then raises
 * ColorSelectedListeners with components in the 0–1 range. Setting Color alone only updates the
 * views.
 */
namespace Meltetix.MonoTouch.Views {
	using System;
	using System.Drawing;
	using IxdeRia.Graphics;
	using Meltetix.MonoTouch.Converters;
	using global::MonoTouch.UIKit;

	/// <summary>
	/// The colour picker's view: a colour wheel, a swatch of the colour with its hex value, the
	/// loupe button and the favourite colours with a button that adds the colour to them. A colour
	/// chosen in any part goes to the ColorSelected listeners.
	/// </summary>
	public class MTColorPicker : UIView {
		private readonly MTColorWheel wheel;
		private readonly MTColorView swatch;
		private readonly MTHexColorField hexField;
		private readonly UIButton addFavoriteButton;
		private readonly UIButton loupeButton;
		private readonly UIScrollView favoritesScrollView;
		private readonly MTFavoriteColorView favorites;
		/// <summary>
		/// Starts as a new EWColor, and its hex value is the hex field's first text.
		/// </summary>
		private EWColor color = new EWColor();

		public MTColorPicker(RectangleF aFrame)
			: base(aFrame) {
			wheel = new MTColorWheel(new RectangleF(10, 0, 300, 300));
			wheel.ColorSelectionListeners += Select;
			swatch = new MTColorView(new RectangleF(10, 310, 40, 34)) { BorderVisible = true };
			hexField = new MTHexColorField(EWColorConverter.ToHex(color)) { Frame = new RectangleF(60, 317, 132, 20) };
			hexField.ValueUpdatedListeners += HandleHexValue;
			loupeButton = new UIButton(new RectangleF(200, 310, 50, 34));
			loupeButton.SetTitle("Loupe", UIControlState.Normal);
			// The button only raises LoupeSelected, and nothing happens here if no one subscribes.
			loupeButton.TouchUpInside += (aSender, aArgs) => { if (LoupeSelected != null) LoupeSelected(this, EventArgs.Empty); };
			addFavoriteButton = new UIButton(new RectangleF(260, 310, 50, 34));
			addFavoriteButton.SetTitle("+", UIControlState.Normal);
			// Adds a new EWColor built from the current values rather than the picker's own colour
			// object.
			addFavoriteButton.TouchUpInside += (aSender, aArgs) => FavoriteColors.AddColor(new EWColor(color.R / 255f, color.G / 255f, color.B / 255f, color.A / 255f));
			favoritesScrollView = new UIScrollView(new RectangleF(10, 354, 300, 30));
			favorites = new MTFavoriteColorView(new RectangleF(0, 0, 300, 30)) { ScrollView = favoritesScrollView };
			// Favourites deliver an EWColor, so its channels are turned into 0–1 components before
			// Select.
			favorites.ColorSelected += aColor => Select(aColor.R / 255f, aColor.G / 255f, aColor.B / 255f, aColor.A / 255f);
			favoritesScrollView.AddSubview(favorites);
			// Subviews are added in this order, so later ones lie above earlier ones.
			foreach (UIView vView in new UIView[] { wheel, swatch, hexField, loupeButton, addFavoriteButton, favoritesScrollView }) AddSubview(vView);
		}

		public event ColorSelected ColorSelectedListeners;

		public event EventHandler LoupeSelected;

		/// <summary>
		/// The colour shown; setting it tells no listener.
		/// </summary>
		public EWColor Color {
			get { return color; }
			set {
				color = value;
				float[] vComponents = EWColorConverter.ToComponents(value);
				// Only the first three components go to the wheel, as H, S and V.
				float[] vHsv = MTColorWheel.ToHsv(vComponents[0], vComponents[1], vComponents[2]);
				wheel.H = vHsv[0];
				wheel.S = vHsv[1];
				wheel.V = vHsv[2];
				swatch.Components = vComponents;
				hexField.Text = EWColorConverter.ToHex(value);
			}
		}

		private void HandleHexValue(string aValue) {
			EWColor vColor = EWColorConverter.FromHex(aValue);
			// Text that does not parse puts the current colour's hex back and selects nothing.
			if (vColor == null) {
				hexField.Text = EWColorConverter.ToHex(color);
				return;
			}
			Select(vColor.R / 255f, vColor.G / 255f, vColor.B / 255f, vColor.A / 255f);
		}

		private void Select(float r, float g, float b, float a) {
			Color = new EWColor(r, g, b, a);
			// The views are updated before the listeners are told, so a listener reading Color
			// already sees the new value.
			if (ColorSelectedListeners != null) ColorSelectedListeners(r, g, b, a);
		}
	}
}
