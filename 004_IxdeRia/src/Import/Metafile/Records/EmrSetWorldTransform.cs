/*
 * Handles record type 35 by reading six floats from the record, in order, and passing them all to
 * the surface's SetWorldTransform.
 */
namespace IxdeRia.Import.Metafile.Records
{
	/// <summary>
	/// Sets the world transform.
	/// </summary>
	public class EmrSetWorldTransform : RecordHandler
	{
		public EmrSetWorldTransform() : base(35, "EMR_SETWORLDTRANSFORM")
		{
		}

		public override void Parse(int aSize, bool aTrace)
		{
			Surface.SetWorldTransform(ReadFloat(), ReadFloat(), ReadFloat(), ReadFloat(), ReadFloat(), ReadFloat());
		}
	}
}
