namespace Meltetix.TouchDraw.Gallery
{
	/// <summary>
	/// The context type of the gallery export options (always include images, shift pixels); they
	/// keep their values in the export context.
	/// </summary>
	public class TDGalleryExporter
	{
	}
}
