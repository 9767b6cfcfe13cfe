using System.IO;
using System.Threading.Tasks;
using IxdeRia.Core;
using IxdeRia.Document;
using IxdeRia.Figures;
using IxdeRia.Graphics;
using IxdeRia.Persistence;

namespace Meltetix.TouchDraw.Loaders
{
	/// <summary>
	/// Reads a figure stored as XML; the app context names the figure type of each element.
	/// </summary>
	public class XmlFigureLoader : FigureLoader
	{
		private readonly TDAppContext appContext;

		public XmlFigureLoader() :this(null)
		{}

		public XmlFigureLoader(TDAppContext appContext)
		{
			this.appContext = appContext;
		}

		public override Task<Figure> LoadFromStreamAsync(Stream aStream)
		{
			return Task.Run(() => new StreamingXmlPersistenceManager(appContext.TypeMappings).Read(aStream));
		}
	}
}
