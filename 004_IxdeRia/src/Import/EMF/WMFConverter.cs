using IxdeRia.Core;
using IxdeRia.Import.Common;
using IxdeRia.Import.Factories;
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
	}
}
