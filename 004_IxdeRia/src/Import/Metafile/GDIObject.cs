namespace IxdeRia.Import.Metafile
{
	/// <summary>
	/// An object a metafile record creates and later selects by its index. Objects the surface
	/// does not use (fonts, palettes, regions) stay plain GDIObjects so that the indices hold.
	/// </summary>
	public class GDIObject
	{
	}
}
