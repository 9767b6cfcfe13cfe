/*
 * Builds the common page sizes once, in the static constructor. Each is a portrait width and
 * height in its own unit: Letter, Legal, Tabloid and the Architectural sizes in inches, and the A
 * and B sizes in millimetres.
 */
using IxdeRia.Graphics;

namespace IxdeRia.Printing
{
	public static class StandardPageSizes
	{
		private static string[] names;

		public static readonly PageSize LETTER;

		public static readonly PageSize LEGAL;

		public static readonly PageSize TABLOID;

		public static readonly PageSize A3;

		public static readonly PageSize A4;

		public static readonly PageSize A5;

		public static readonly PageSize B5;

		public static readonly PageSize JB5;

		public static readonly PageSize ARCHITECURALC;

		public static readonly PageSize ARCHITECURALD;

		static StandardPageSizes()
		{
			// Letter, 8.5 by 11 inches, comes to 612 by 792 pixels at 72 per inch; Tabloid, 11 by
			// 17, comes to 792 by 1224.
			LETTER = new PageSize("Letter", new EWSize(8.5f, 11f), PrintingUnit.IN);
			LEGAL = new PageSize("Legal", new EWSize(8.5f, 14f), PrintingUnit.IN);
			TABLOID = new PageSize("Tabloid", new EWSize(11f, 17f), PrintingUnit.IN);
			A3 = new PageSize("A3", new EWSize(297f, 420f), PrintingUnit.MM);
			A4 = new PageSize("A4", new EWSize(210f, 297f), PrintingUnit.MM);
			A5 = new PageSize("A5", new EWSize(148f, 210f), PrintingUnit.MM);
			B5 = new PageSize("B5", new EWSize(176f, 250f), PrintingUnit.MM);
			JB5 = new PageSize("JB5", new EWSize(182f, 257f), PrintingUnit.MM);
			ARCHITECURALC = new PageSize("Architectural C", new EWSize(18f, 24f), PrintingUnit.IN);
			ARCHITECURALD = new PageSize("Architectural D", new EWSize(24f, 36f), PrintingUnit.IN);
			// Built last, because it reads the Name of each size built above. The names follow the
			// order of the fields, so an index into this array matches the field order.
			names = new[] { LETTER.Name, LEGAL.Name, TABLOID.Name, A3.Name, A4.Name, A5.Name, B5.Name, JB5.Name, ARCHITECURALC.Name, ARCHITECURALD.Name };
		}
	}
}
