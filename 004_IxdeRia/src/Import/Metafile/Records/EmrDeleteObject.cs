/*
 * Clears the table slot named by the record; out-of-range indices are ignored.
 */
namespace IxdeRia.Import.Metafile.Records
{
	public class EmrDeleteObject : RecordHandler
	{
		public EmrDeleteObject() : base(40, "EMR_DELETEOBJECT")
		{
		}

		public override void Parse(int aSize, bool aTrace)
		{
			Parser.DeleteObject(ReadInt());
		}
	}
}
