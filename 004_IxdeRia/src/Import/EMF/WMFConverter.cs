using System.IO;
using IxdeRia.Core;
using IxdeRia.Import.Metafile;

namespace IxdeRia.Import.EMF
{
	/// <summary>
	/// Converts a classic Windows metafile into figures.
	/// </summary>
	public class WMFConverter
	{
		public WMFConverter()
		{
		}

		/// <summary>
		/// Reads the metafile from aStream and adds a figure for each shape it draws to aParent.
		/// </summary>
		public void Convert(Stream aStream, ParentFigure aParent)
		{
			new WMFParser(aStream, new DrawingFigureSurface(aParent)).ReadAll();
		}
	}
}
