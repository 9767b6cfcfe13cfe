namespace IxdeRia.Import.Metafile
{
	/// <summary>
	/// A point in the logical units of a metafile.
	/// </summary>
	public struct PointS
	{
		public int X;
		public int Y;

		public PointS(int x, int y)
		{
			X = x;
			Y = y;
		}
	}
}
