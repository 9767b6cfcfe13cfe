/*
 * Reads WMF polygon, polyline and poly-polygon records and draws them on the surface. A
 * poly-polygon first gives the number of polygons, then each polygon's point count, then all the
 * points. The other two types give one count and then their points.
 */
namespace IxdeRia.Import.Metafile.Records
{
	/// <summary>
	/// A WMF polygon, polyline or set of polygons with 16-bit points.
	/// </summary>
	public class MetaPoly : RecordHandler
	{
		public const int META_POLYGON = 0x0324;
		public const int META_POLYLINE = 0x0325;
		public const int META_POLYPOLYGON = 0x0538;
		public MetaPoly(int aType, string aName) : base(aType, aName)
		{
		}

		public override void Parse(int aSize, bool aTrace)
		{
			if (Type == META_POLYPOLYGON) {
				// Every count comes before any point data, so all counts must be read before the
				// first point is read.
				int[] vCounts = new int[ReadShort()];
				for (int i = 0; i < vCounts.Length; i++) {
					vCounts[i] = ReadShort();
				}
				foreach (int vCount in vCounts) {
					Surface.Polygon(ReadPoints(vCount, true));
				}
			}
			else if (Type == META_POLYGON) {
				Surface.Polygon(ReadPoints(ReadShort(), true));
			}
			else {
				// Any type other than the two polygon codes, META_POLYLINE among them, is drawn as
				// a polyline.
				Surface.Polyline(ReadPoints(ReadShort(), true));
			}
		}
	}
}
