using IxdeRia.Graphics;
using IxdeRia.Printing;
using Newtonsoft.Json;

namespace Meltetix.TouchDraw
{
	/// <summary>
	/// The unit system a paper size is given in: millimetres or inches.
	/// </summary>
	public enum UnitSystem
	{
		Metric,
		Imperial
	}

	/// <summary>
	/// The standard paper sizes a drawing can start on, or a size of the user's own.
	/// </summary>
	public enum UnitType
	{
		A3,
		A4,
		Letter,
		Tabloid,
		Custom
	}

	/// <summary>
	/// A drawing's paper: a standard type, or a custom width and height in the unit system.
	/// </summary>
	public class PaperSize
	{
		public UnitSystem System { get; set; }

		public UnitType Type { get; set; }

		public int Width { get; set; }

		public int Height { get; set; }

		/// <summary>
		/// The page in drawing pixels: a standard type's own size, else the width and height in
		/// millimetres (metric) or inches.
		/// </summary>
		[JsonIgnore]
		public EWSize SizeInPixels {
			get {
				switch (Type) {
				case UnitType.A3: return StandardPageSizes.A3.SizeInPixels;
				case UnitType.A4: return StandardPageSizes.A4.SizeInPixels;
				case UnitType.Letter: return StandardPageSizes.LETTER.SizeInPixels;
				case UnitType.Tabloid: return StandardPageSizes.TABLOID.SizeInPixels;
				}
				float vPixelsPerUnit = (System == UnitSystem.Metric ? PrintingUnit.MM : PrintingUnit.IN).PixelsPerUnit;
				return new EWSize (Width * vPixelsPerUnit, Height * vPixelsPerUnit);
			}
		}
	}

	/// <summary>
	/// How a figure is put on a new drawing: as it is, or resized to fit the paper.
	/// </summary>
	public enum InsertMethod
	{
		Original,
		Fit
	}
}
