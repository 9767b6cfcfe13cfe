using System.IO;
using IxdeRia.Core;
using IxdeRia.Import.Metafile;

namespace IxdeRia.Import.EMF
{
	/// <summary>
	/// Converts an enhanced metafile into figures.
	/// </summary>
	public class EMFConverter
	{
		public EMFConverter()
		{
		}

		/// <summary>
		/// Reads the metafile from aStream and adds a figure for each shape it draws to aParent.
		/// </summary>
		public void Convert(Stream aStream, ParentFigure aParent)
		{
			new EMFParser(aStream, new DrawingFigureSurface(aParent)).ReadAll();
		}
	}
}
