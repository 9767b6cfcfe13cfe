using IxdeRia.Core;
using IxdeRia.Import.Common;
using IxdeRia.Import.Factories;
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
	}
}
