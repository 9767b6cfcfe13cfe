using IxdeRia.Graphics;

namespace IxdeRia.Printing
{
	/// <summary>
	/// A named page size, held in print units together with those units.
	/// </summary>
	public class PageSize
	{
		private readonly string name;

		private readonly EWSize sizeInUnits;

		private readonly PrintingUnit units;

		public PageSize(string aName, EWSize aSizeInUnits, PrintingUnit aUnits)
		{
		}

		public string Name { get; }

		/// <summary>
		/// Derived from the size in units multiplied by the units' PixelsPerUnit.
		/// </summary>
		public EWSize SizeInPixels { get; }

		public EWSize SizeInUnits { get; }

		public PrintingUnit Units { get; }
	}
}
