/*
 * Handles comment records by reading nothing, so the parser's FinishRecord skips each whole body
 * by its remaining byte count, whatever kind of comment it holds.
 */
namespace IxdeRia.Import.Metafile.Records
{
	public class EmrGdiComment : RecordHandler
	{
		public const int GDICOMMENT_BEGINGROUP = 2;
		public const int GDICOMMENT_ENDGROUP = 3;
		public const int GDICOMMENT_UNICODE_STRING = 64;
		public const int GDICOMMENT_UNICODE_END = 128;
		public const int GDICOMMENT_WINDOWS_METAFILE = -2147483647;
		public const int GDICOMMENT_IDENTIFIER = 1128875079;
		public const int GDICOMMENT_EMFPLUS = 726027589;
		public EmrGdiComment() : base(70, "EMR_GDICOMMENT")
		{
		}

		public override void Parse(int aSize, bool aTrace)
		{
			// Comments hold no drawing of their own; the record is skipped.
		}
	}
}
