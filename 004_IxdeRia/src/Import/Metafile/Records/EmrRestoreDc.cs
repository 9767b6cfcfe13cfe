/*
 * Reads the state number and restores that state; a negative number counts back from the latest.
 */
namespace IxdeRia.Import.Metafile.Records
{
	public class EmrRestoreDc : RecordHandler
	{
		public EmrRestoreDc() : base(34, "EMR_RESTOREDC")
		{
		}

		public override void Parse(int aSize, bool aTrace)
		{
			Surface.RestoreDc(ReadInt());
		}
	}
}
