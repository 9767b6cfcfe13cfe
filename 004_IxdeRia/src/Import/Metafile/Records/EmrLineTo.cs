/*
 * Reads one 32-bit point and draws a line to it from the current point.
 */
namespace IxdeRia.Import.Metafile.Records
{
	public class EmrLineTo : RecordHandler
	{
		public EmrLineTo() : base(54, "EMR_LINETO")
		{
		}

		public override void Parse(int aSize, bool aTrace)
		{
			Surface.LineTo(ReadPoints(1, false)[0]);
		}
	}
}
