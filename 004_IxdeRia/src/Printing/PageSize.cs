/*
 * Names a page and turns its size in a unit into drawing pixels by multiplying each side by the
 * unit's pixels per unit. Letter, 8.5 by 11 inches at 72 per inch, comes to 612 by 792.
 */
using IxdeRia.Graphics;

namespace IxdeRia.Printing
{
	public class PageSize
	{
		private readonly string name;

		private readonly EWSize sizeInUnits;

		private readonly PrintingUnit units;

		public PageSize(string aName, EWSize aSizeInUnits, PrintingUnit aUnits)
		{
			name = aName;
			sizeInUnits = aSizeInUnits;
			units = aUnits;
		}

		public string Name => name;

		public EWSize SizeInPixels => new EWSize(sizeInUnits.Width * units.PixelsPerUnit, sizeInUnits.Height * units.PixelsPerUnit);

		public EWSize SizeInUnits { get; }

		public PrintingUnit Units { get; }
	}
}
