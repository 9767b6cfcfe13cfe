namespace IxdeRia.Import.Metafile.Records
{
	/// <summary>
	/// Sets the window or viewport origin or extent, which map logical units to the drawing.
	/// </summary>
	public class EmrSetWindowViewport : RecordHandler
	{
		public const int EMR_SETWINDOWEXTEX = 9;
		public const int EMR_SETWINDOWORGEX = 10;
		public const int EMR_SETVIEWPORTEXTEX = 11;
		public const int EMR_SETVIEWPORTORGEX = 12;
		public EmrSetWindowViewport(int aType, string aName) : base(aType, aName)
		{
		}

		public override void Parse(int aSize, bool aTrace)
		{
			int x = ReadInt();
			int y = ReadInt();
			switch (Type) {
			case EMR_SETWINDOWEXTEX: Surface.SetWindowExt(x, y); break;
			case EMR_SETWINDOWORGEX: Surface.SetWindowOrg(x, y); break;
			case EMR_SETVIEWPORTEXTEX: Surface.SetViewportExt(x, y); break;
			case EMR_SETVIEWPORTORGEX: Surface.SetViewportOrg(x, y); break;
			}
		}
	}
}
