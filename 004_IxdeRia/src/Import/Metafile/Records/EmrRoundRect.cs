/*
 * Reads the rectangle, then the width and height of the corner ellipse as a point, and draws a
 * rounded rectangle.
 */
namespace IxdeRia.Import.Metafile.Records
{
	public class EmrRoundRect : RecordHandler
	{
		public EmrRoundRect() : base(44, "EMR_ROUNDRECT")
		{
		}

		public override void Parse(int aSize, bool aTrace)
		{
			Surface.RoundRectangle(ReadRectangle(), ReadPoints(1, false)[0]);
		}
	}
}
