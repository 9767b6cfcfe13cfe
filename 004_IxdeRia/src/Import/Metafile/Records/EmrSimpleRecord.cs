namespace IxdeRia.Import.Metafile.Records
{
	/// <summary>
	/// A record whose type alone says what to do: save the device context, or open, close,
	/// fill, stroke or drop the path.
	/// </summary>
	public class EmrSimpleRecord : RecordHandler
	{
		public const int EMR_SAVEDC = 33;
		public const int EMR_BEGINPATH = 59;
		public const int EMR_ENDPATH = 60;
		public const int EMR_CLOSEFIGURE = 61;
		public const int EMR_FILLPATH = 62;
		public const int EMR_STROKEANDFILLPATH = 63;
		public const int EMR_STROKEPATH = 64;
		public const int EMR_ABORTPATH = 68;
		public EmrSimpleRecord(int aType, string aName) : base(aType, aName)
		{
		}

		public override void Parse(int aSize, bool aTrace)
		{
			switch (Type) {
			case EMR_SAVEDC: Surface.SaveDc(); break;
			case EMR_BEGINPATH: Surface.BeginPath(); break;
			case EMR_ENDPATH: Surface.EndPath(); break;
			case EMR_CLOSEFIGURE: Surface.CloseFigure(); break;
			case EMR_FILLPATH: Surface.FillPath(); break;
			case EMR_STROKEANDFILLPATH: Surface.StrokeAndFillPath(); break;
			case EMR_STROKEPATH: Surface.StrokePath(); break;
			case EMR_ABORTPATH: Surface.AbortPath(); break;
			}
		}
	}
}
