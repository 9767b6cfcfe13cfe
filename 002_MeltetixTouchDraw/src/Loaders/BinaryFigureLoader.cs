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
	/// Reads a figure stored in the binary format; the app context names the figure type of each
	/// element.
	/// </summary>
	public class BinaryFigureLoader : FigureLoader
	{
		private readonly TDAppContext appContext;

		public BinaryFigureLoader() :this(null)
		{}

		public BinaryFigureLoader(TDAppContext appContext)
		{
			this.appContext = appContext;
		}

		public override Task<Figure> LoadFromStreamAsync(Stream aStream)
		{
			return Task.Run(() => new StreamingBinaryPersistenceManager(appContext.TypeMappings).Read(aStream));
		}
	}
}
