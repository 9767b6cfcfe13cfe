/*
 * Saves a figure to a stream in the binary form.
 */
using System.IO;
using System.Threading.Tasks;
using IxdeRia.Core;
using IxdeRia.Document;
using IxdeRia.Figures;
using IxdeRia.Graphics;
using IxdeRia.Persistence;

namespace Meltetix.TouchDraw.Document
{
	/// <summary>
	/// Writes a figure in the binary format.
	/// </summary>
	public class BinaryFigureSaver : FigureSaver
	{
		public BinaryFigureSaver() : base()
		{ }

		public override Task SaveToStreamAsync(Figure aFigure, Stream aStream)
		{
			// Makes a new manager for each save and passes null where XmlFigureSaver passes type
			// mappings.
			return new StreamingBinaryPersistenceManager(null).WriteAsync(aFigure, aStream);
		}
	}
}
