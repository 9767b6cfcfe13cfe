/*
 * Saves a figure to a stream as XML.
 */
using System.IO;
using System.Threading.Tasks;
using IxdeRia.Core;
using IxdeRia.Persistence;

namespace Meltetix.TouchDraw.Document
{
	/// <summary>
	/// Writes a figure as XML.
	/// </summary>
	public class XmlFigureSaver : FigureSaver
	{
		private readonly TDAppContext appContext;

		public XmlFigureSaver() :this(null)
		{}

		public XmlFigureSaver(TDAppContext appContext)
		{
			this.appContext = appContext;
		}

		public override Task SaveToStreamAsync(Figure aFigure, Stream aStream)
		{
			// When the parameterless constructor was used, appContext is null, so null type
			// mappings reach the manager.
			return new StreamingXmlPersistenceManager(appContext?.TypeMappings).WriteAsync(aFigure, aStream);
		}
	}
}
