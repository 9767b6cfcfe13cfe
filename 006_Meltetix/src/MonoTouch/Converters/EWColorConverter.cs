namespace Meltetix.MonoTouch.Converters {
	using System.Globalization;
	using IxdeRia.Graphics;

	/// <summary>
	/// Turns colours into what the views take: hex text ("RRGGBB", "RRGGBBAA" when not opaque)
	/// and channel arrays from 0 to 1 (red, green, blue, opacity).
	/// </summary>
	public static class EWColorConverter {
		public static string ToHex(EWColor aColor) {
			string vHex = aColor.R.ToString("X2") + aColor.G.ToString("X2") + aColor.B.ToString("X2");
			return aColor.A == 255 ? vHex : vHex + aColor.A.ToString("X2");
		}

		/// <summary>
		/// Reads six or eight hex digits, a leading '#' allowed; null when the text is no colour.
		/// </summary>
		public static EWColor FromHex(string aText) {
			string vHex = (aText ?? "").Trim().TrimStart('#');
			uint vValue;
			if ((vHex.Length != 6 && vHex.Length != 8) || !uint.TryParse(vHex, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out vValue)) return null;
			if (vHex.Length == 6) vValue = (vValue << 8) | 0xFF;
			return EWColor.FromArgb((int) (vValue & 0xFF), (int) (vValue >> 24), (int) ((vValue >> 16) & 0xFF), (int) ((vValue >> 8) & 0xFF));
		}

		public static float[] ToComponents(EWColor aColor) {
			return new[] { aColor.R / 255f, aColor.G / 255f, aColor.B / 255f, aColor.A / 255f };
		}
	}
}
