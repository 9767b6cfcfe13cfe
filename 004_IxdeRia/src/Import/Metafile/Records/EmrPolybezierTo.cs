namespace IxdeRia.Import.Metafile.Records
{
	/// <summary>
	/// Draws Bezier curves from the current point.
	/// </summary>
	public class EmrPolybezierTo : RecordHandler
	{
		public override void Parse(int aSize, bool aTrace)
		{
		}
	}
}
