namespace IxdeRia.Printing
{
	/// <summary>
	/// A print unit, defined by how many pixels make up one unit.
	/// </summary>
	public class PrintingUnit
	{
		public static readonly PrintingUnit IN;

		public static readonly PrintingUnit MM;

		private readonly string abreviation;

		private readonly string name;

		private readonly float pixelsPerUnit;

		/// <summary>
		/// Abbreviation is the short label, while Name is the full name.
		/// </summary>
		public PrintingUnit(float aPixelsPerUnit, string aName, string aAbreviation)
		{
		}

		public float PixelsPerUnit { get; }

		public virtual string Name { get; }

		public virtual string Abreviation { get; }

		static PrintingUnit()
		{
		}
	}
}
