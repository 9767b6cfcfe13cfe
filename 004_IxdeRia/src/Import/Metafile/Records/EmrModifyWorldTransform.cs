/*
 * Reads six floats and then the mode; C# evaluates arguments left to right, so the reads follow
 * the record's order.
 */
namespace IxdeRia.Import.Metafile.Records
{
	public class EmrModifyWorldTransform : RecordHandler
	{
		public EmrModifyWorldTransform() : base(36, "EMR_MODIFYWORLDTRANSFORM")
		{
		}

		public override void Parse(int aSize, bool aTrace)
		{
			Surface.ModifyWorldTransform(ReadFloat(), ReadFloat(), ReadFloat(), ReadFloat(), ReadFloat(), ReadFloat(), ReadInt());
		}
	}
}
