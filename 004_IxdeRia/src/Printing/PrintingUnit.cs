/*
 * Unit for page sizes, given by how many drawing pixels make one unit. IN is 72 pixels per inch,
 * and MM is 72 divided by the millimetres per inch, so a size in either unit times PixelsPerUnit
 * gives pixels.
 */
using IxdeRia.Units;

namespace IxdeRia.Printing
{
	public class PrintingUnit
	{
		public static readonly PrintingUnit IN;

		public static readonly PrintingUnit MM;

		/// <summary>
		/// Drawing pixels are points, 72 to the inch.
		/// </summary>
		private const float PIXELS_PER_INCH = 72f;

		private readonly string abreviation;

		private readonly string name;

		private readonly float pixelsPerUnit;

		public PrintingUnit(float aPixelsPerUnit, string aName, string aAbreviation)
		{
			pixelsPerUnit = aPixelsPerUnit;
		}

		public float PixelsPerUnit => pixelsPerUnit;

		public virtual string Name { get; }

		public virtual string Abreviation { get; }

		static PrintingUnit()
		{
			IN = new PrintingUnit(PIXELS_PER_INCH, "Inches", "in");
			MM = new PrintingUnit(PIXELS_PER_INCH / Millimeters.MM_PER_INCH, "Millimeters", "mm");
		}
	}
}
