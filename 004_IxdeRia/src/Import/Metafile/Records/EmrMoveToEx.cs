/*
 * Reads one 32-bit point and makes it the surface's current point without drawing.
 */
namespace IxdeRia.Import.Metafile.Records
{
	public class EmrMoveToEx : RecordHandler
	{
		public EmrMoveToEx() : base(27, "EMR_MOVETOEX")
		{
		}

		public override void Parse(int aSize, bool aTrace)
		{
			Surface.MoveTo(ReadPoints(1, false)[0]);
		}
	}
}
