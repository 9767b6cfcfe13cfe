using IxdeRia.Geometry;
using IxdeRia.Graphics;
using IxdeRia.Different;

namespace IxdeRia.Import.SVG.Handlers
{
	public class ImageHandler : AbstractShapeElementHandler
	{
		/// <summary>
		/// Namespace used to look up xlink attributes such as href.
		/// </summary>
		public readonly string XLINK_NAMESPACE = "http://www.w3.org/1999/xlink";
	}
}
