namespace IxdeRia.Import.Metafile.Records
{
	/// <summary>
	/// Draws Bezier curves from the current point, 16-bit.
	/// </summary>
	public class EmrPolybezierTo16 : RecordHandler
	{
		public override void Parse(int aSize, bool aTrace)
		{
		}
	}
}
