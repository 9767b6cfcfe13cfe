namespace IxdeRia.Import.Metafile
{
	/// <summary>
	/// A rectangle in the logical units of a metafile, given by its edges.
	/// </summary>
	public struct RectangleI
	{
		public int Left;
		public int Top;
		public int Right;
		public int Bottom;

		public RectangleI(int aLeft, int aTop, int aRight, int aBottom)
		{
			Left = aLeft;
			Top = aTop;
			Right = aRight;
			Bottom = aBottom;
		}
	}
}
