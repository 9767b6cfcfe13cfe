namespace IxdeRia.Printing
{
	/// <summary>
	/// The standard page sizes, all built once in the static constructor.
	/// </summary>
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
		}
	}
}
